/*
 * Local player actor that adds a FishTapComponent after init. On a "Throw" animation event it
 * releases the float, and from then on each Update drags the float toward the level's float point.
 */
using UnityEngine;

public class ActorLocalPlayer : ActorPlayer
{
    public FishTap fishTap;
    protected bool canUpdate;

	public ActorLocalPlayer()
    {
	
	}

    protected override bool LoadRes(string path)
    {
        //LOAD ASYCN
        obj.name = "LocalPlayer";
        return base.LoadRes(path);
    }

    protected override void OnInitComplete( ActorParent actor )
    {
        base.OnInitComplete( actor );

        tap = obj.AddComponent<FishTapComponent>();
        tap.owner = this;

        tap.Initialize();

        // This runs after ActorPlayer's positioning in base.OnInitComplete, so the LevelManager
        // point overrides playerPos1.
        obj.transform.position = SingletonBehaviour<LevelManager>.GetInstance().PlayerPos1.transform.position;
    }

    public override void OnMsgCode( AnimationEvent msg ) 
    {
        if (msg == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(msg.stringParameter))
        {
            return;
        }

        if( msg.stringParameter == "Throw" )
        {
            this.tap.ReleaseFloating();

            canUpdate = true;

            this.tap.floating.fsm.TryChangeToState(State.FloatingBeThrow, null);         
        }
    }

    public override void Update( float dt ) 
    {
        base.Update(dt);
        
        if( this.canUpdate )
        {
            // The lerp factor is Time.deltaTime*5, which closes about a tenth of the gap per frame
            // at 50 frames per second.
            this.tap.floating.transform.position = Vector3.Lerp(this.tap.floating.transform.position, SingletonBehaviour<LevelManager>.GetInstance().FloatPos1.transform.position, Time.deltaTime * 5);
        }
    }

}
