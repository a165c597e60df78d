/*
 * Moves and rotates this object in local space to targetPos and targetAngles, linearly over one
 * second with iTween. It then reports completion through IsAnimDone and turns on its SmoothFollow
 * component.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    public Vector3 targetPos;
    public Vector3 targetAngles; 
    private bool isAnimDone;

    void Start ()
    {
        isAnimDone = false;
        iTween.MoveTo(gameObject, iTween.Hash("time",1f,"islocal",true,"x",targetPos.x,"y",targetPos.y,"z",targetPos.z,"easetype",iTween.EaseType.linear,"onCompleteTarget",gameObject,"onComplete","MovementComplete"));
        iTween.RotateTo(gameObject, iTween.Hash("time",1f,"islocal",true,"x",targetAngles.x,"y",targetAngles.y,"z",targetAngles.z,"easetype",iTween.EaseType.linear,"onCompleteTarget",gameObject,"onComplete","MovementComplete"));
	
	}
	
    
    public bool IsAnimDone
    {
        get { return isAnimDone;}
    }
    
     /// <summary>
     /// Both tweens name this as their completion callback, so it can run once per tween. Running
     /// it again only sets the same flag and enabled state.
     /// </summary>
     void MovementComplete()
    {
        isAnimDone = true;
        gameObject.GetComponent<SmoothFollow>().enabled = true;
    }
    

}
