// Stand-in for the NGUI asset: UILabel and UISprite hold what they show; UIButton's OnClick
// (sent by the host for a click) runs its onClick delegates with UIButton.current set.
using System.Collections.Generic;
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
    public float fillAmount = 1f;
}

public class UIButton : MonoBehaviour
{
    public static UIButton current;
    public List<EventDelegate> onClick = new List<EventDelegate>();

    void OnClick()
    {
        current = this;
        foreach (EventDelegate d in onClick)
            d.Execute();
        current = null;
    }
}

/// <summary>A public method of a target behaviour, called by name.</summary>
public class EventDelegate
{
    readonly MonoBehaviour target;
    readonly string methodName;

    public EventDelegate(MonoBehaviour target, string methodName)
    {
        this.target = target;
        this.methodName = methodName;
    }

    public void Execute() { Host.Call(target, methodName); }
}
