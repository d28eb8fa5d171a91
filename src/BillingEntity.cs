/*
 * Holds share, gold-coin and ad-closing values in one lazily created shared instance; the
 * properties only read and write fields, and nothing is saved here.
 */
using System;

public  class BillingEntity
{
	private static BillingEntity gInstance=null;
	public static BillingEntity Instance(){
		if(gInstance==null)
		{
			gInstance=new BillingEntity();
		}
		return gInstance;
	}
	protected DateTime shareDate;
	public DateTime ShareDate{
		get{ return shareDate;}
		set{ shareDate=value;}
	}
	protected int shareGoldCoinNum;
	
	public int ShareGoldCoinNum{
		
		get{return shareGoldCoinNum;}
		set{shareGoldCoinNum=value;}
	}
	
	/// <summary>
	/// Read from DbData once, when the single instance is first created; later changes there are
	/// not seen here.
	/// </summary>
	protected int goldCoinNum=DbData.GetCoinNum();
	
	public int GoldCoinNum{

				get{return goldCoinNum;}
				set{goldCoinNum=value;}
	}
	protected DateTime closeAdDate;
	public DateTime CloseAdDate{
		get{ return closeAdDate;}
		set{ closeAdDate=value;}
	}
	protected bool foreverCloseAd;
	public bool isForeverCloseAd{
		
		get{ return foreverCloseAd;}
		set{ foreverCloseAd=value;}
	}
	
}
