/*
 * Stores an integer grade on a UI object through the Grade property.
 */
using UnityEngine;

public class GradeUI: MonoBehaviour 
{
    private int gGrade;  
    void Start()
    {
    
    }

    void Update()
    {
    }

    public int Grade
    {
        get {return this.gGrade;}
        set {this.gGrade=value;}
    }
}
