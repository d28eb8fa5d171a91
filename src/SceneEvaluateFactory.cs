/// <summary>
/// MainEvaluateLogic only constructs one; nothing of it is called.
/// </summary>
public class SceneEvaluateFactory
{
}
