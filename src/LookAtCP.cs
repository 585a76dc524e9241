/*
 * Turns this object every frame to face one of sixty assigned Transforms, chosen from two static
 * values that other scripts set. MenuManager.StageSelection picks a block of allowed indices, and
 * CarCollision.n picks the field inside that block. The target's index always equals
 * CarCollision.n, so the stage check only limits which values of n are honored for the current
 * stage. Start does nothing, so the fields must be filled in the Inspector before play.
 */
using UnityEngine;

public class LookAtCP : MonoBehaviour {
	/// <summary>
	/// CP0 to CP59 are read only by Update, each CPk exactly when CarCollision.n equals k. A stage
	/// uses three, four or five of them in consecutive order, and the blocks run without gaps from
	/// CP0 to CP59.
	/// </summary>
	public Transform CP0;
	public Transform CP1;
	public Transform CP2;
	public Transform CP3;
	public Transform CP4;
	public Transform CP5;
	public Transform CP6;
	public Transform CP7;
	public Transform CP8;
	public Transform CP9;
	public Transform CP10;
	public Transform CP11;
	public Transform CP12;
	public Transform CP13;
	public Transform CP14;
	public Transform CP15;
	public Transform CP16;
	public Transform CP17;
	public Transform CP18;
	public Transform CP19;
	public Transform CP20;
	public Transform CP21;
	public Transform CP22;
	public Transform CP23;
	public Transform CP24;
	public Transform CP25;
	public Transform CP26;
	public Transform CP27;
	public Transform CP28;
	public Transform CP29;
	public Transform CP30;
	public Transform CP31;
	public Transform CP32;
	public Transform CP33;
	public Transform CP34;
	public Transform CP35;
	public Transform CP36;
	public Transform CP37;
	public Transform CP38;
	public Transform CP39;
	public Transform CP40;
	public Transform CP41;
	public Transform CP42;
	public Transform CP43;
	public Transform CP44;
	public Transform CP45;
	public Transform CP46;
	public Transform CP47;
	public Transform CP48;
	public Transform CP49;
	public Transform CP50;
	public Transform CP51;
	public Transform CP52;
	public Transform CP53;
	public Transform CP54;
	public Transform CP55;
	public Transform CP56;
	public Transform CP57;
	public Transform CP58;
	public Transform CP59;

	void Start () {
	
	}
	

	/// <summary>
	/// Runs every frame and repeats LookAt even when the target has not changed, so a moving target
	/// stays tracked. At most one inner test can match, because n holds a single value. When
	/// StageSelection is 0, as FreeStage sets it, or above 15, no branch runs and the object keeps
	/// its last rotation. The same happens when n lies outside the current stage's range.
	/// </summary>
	void Update () {
		// Stages 1 to 5 accept three indices each. Stage s covers n from 3(s-1) to 3(s-1)+2, so
		// stage 1 takes 0 to 2 and stage 5 takes 12 to 14.
		if(MenuManager.StageSelection==1)
		{
			if(CarCollision.n==0)
			{
				transform.LookAt( CP0 );
			}
			if(CarCollision.n==1)
			{
				transform.LookAt( CP1 );
			}
			if(CarCollision.n==2)
			{
				transform.LookAt( CP2 );
			}
		}
		if(MenuManager.StageSelection==2)
		{
			if(CarCollision.n==3)
			{
				transform.LookAt( CP3 );
			}
			if(CarCollision.n==4)
			{
				transform.LookAt( CP4 );
			}
			if(CarCollision.n==5)
			{
				transform.LookAt( CP5 );
			}
		}	
		if(MenuManager.StageSelection==3)
		{
			if(CarCollision.n==6)
			{
				transform.LookAt( CP6 );
			}
			if(CarCollision.n==7)
			{
				transform.LookAt( CP7 );
			}
			if(CarCollision.n==8)
			{
				transform.LookAt( CP8 );
			}
		}
		if(MenuManager.StageSelection==4)
		{
			if(CarCollision.n==9)
			{
				transform.LookAt( CP9 );
			}
			if(CarCollision.n==10)
			{
				transform.LookAt( CP10 );
			}
			if(CarCollision.n==11)
			{
				transform.LookAt( CP11 );
			}
		}	
		if(MenuManager.StageSelection==5)
		{
			if(CarCollision.n==12)
			{
				transform.LookAt( CP12 );
			}
			if(CarCollision.n==13)
			{
				transform.LookAt( CP13 );
			}
			if(CarCollision.n==14)
			{
				transform.LookAt( CP14 );
			}
		}
		// Stages 6 to 10 accept four indices each, starting at 15. For example, with
		// StageSelection 7 and n equal to 21 the object faces CP21, while n equal to 23 in stage 7
		// matches nothing and leaves the rotation unchanged.
		if(MenuManager.StageSelection==6)
		{
			if(CarCollision.n==15)
			{
				transform.LookAt( CP15 );
			}
			if(CarCollision.n==16)
			{
				transform.LookAt( CP16 );
			}
			if(CarCollision.n==17)
			{
				transform.LookAt( CP17 );
			}
			if(CarCollision.n==18)
			{
				transform.LookAt( CP18 );
			}
		}
		if(MenuManager.StageSelection==7)
		{
			if(CarCollision.n==19)
			{
				transform.LookAt( CP19 );
			}
			if(CarCollision.n==20)
			{
				transform.LookAt( CP20 );
			}
			if(CarCollision.n==21)
			{
				transform.LookAt( CP21 );
			}
			if(CarCollision.n==22)
			{
				transform.LookAt( CP22 );
			}
		}
		if(MenuManager.StageSelection==8)
		{
			if(CarCollision.n==23)
			{
				transform.LookAt( CP23 );
			}
			if(CarCollision.n==24)
			{
				transform.LookAt( CP24 );
			}
			if(CarCollision.n==25)
			{
				transform.LookAt( CP25 );
			}
			if(CarCollision.n==26)
			{
				transform.LookAt( CP26 );
			}
		}
		if(MenuManager.StageSelection==9)
		{
			if(CarCollision.n==27)
			{
				transform.LookAt( CP27 );
			}
			if(CarCollision.n==28)
			{
				transform.LookAt( CP28 );
			}
			if(CarCollision.n==29)
			{
				transform.LookAt( CP29 );
			}
			if(CarCollision.n==30)
			{
				transform.LookAt( CP30 );
			}
		}
		if(MenuManager.StageSelection==10)
		{
			if(CarCollision.n==31)
			{
				transform.LookAt( CP31 );
			}
			if(CarCollision.n==32)
			{
				transform.LookAt( CP32 );
			}
			if(CarCollision.n==33)
			{
				transform.LookAt( CP33 );
			}
			if(CarCollision.n==34)
			{
				transform.LookAt( CP34 );
			}
		}
		// Stages 11 to 15 accept five indices each, from 35 up to 59. So stage 11 covers 35 to 39,
		// and stage 15 ends at CP59, the last field.
		if(MenuManager.StageSelection==11)
		{
			if(CarCollision.n==35)
			{
				transform.LookAt( CP35 );
			}
			if(CarCollision.n==36)
			{
				transform.LookAt( CP36 );
			}
			if(CarCollision.n==37)
			{
				transform.LookAt( CP37 );
			}
			if(CarCollision.n==38)
			{
				transform.LookAt( CP38 );
			}
			if(CarCollision.n==39)
			{
				transform.LookAt( CP39 );
			}
		}
		if(MenuManager.StageSelection==12)
		{
			if(CarCollision.n==40)
			{
				transform.LookAt( CP40 );
			}
			if(CarCollision.n==41)
			{
				transform.LookAt( CP41 );
			}
			if(CarCollision.n==42)
			{
				transform.LookAt( CP42 );
			}
			if(CarCollision.n==43)
			{
				transform.LookAt( CP43 );
			}
			if(CarCollision.n==44)
			{
				transform.LookAt( CP44 );
			}
		}
		if(MenuManager.StageSelection==13)
		{
			if(CarCollision.n==45)
			{
				transform.LookAt( CP45 );
			}
			if(CarCollision.n==46)
			{
				transform.LookAt( CP46 );
			}
			if(CarCollision.n==47)
			{
				transform.LookAt( CP47 );
			}
			if(CarCollision.n==48)
			{
				transform.LookAt( CP48 );
			}
			if(CarCollision.n==49)
			{
				transform.LookAt( CP49 );
			}
		}
		if(MenuManager.StageSelection==14)
		{
			if(CarCollision.n==50)
			{
				transform.LookAt( CP50 );
			}
			if(CarCollision.n==51)
			{
				transform.LookAt( CP51 );
			}
			if(CarCollision.n==52)
			{
				transform.LookAt( CP52 );
			}
			if(CarCollision.n==53)
			{
				transform.LookAt( CP53 );
			}
			if(CarCollision.n==54)
			{
				transform.LookAt( CP54 );
			}
		}
		if(MenuManager.StageSelection==15)
		{
			if(CarCollision.n==55)
			{
				transform.LookAt( CP55 );
			}
			if(CarCollision.n==56)
			{
				transform.LookAt( CP56 );
			}
			if(CarCollision.n==57)
			{
				transform.LookAt( CP57 );
			}
			if(CarCollision.n==58)
			{
				transform.LookAt( CP58 );
			}
			if(CarCollision.n==59)
			{
				transform.LookAt( CP59 );
			}
		}
	}
}
