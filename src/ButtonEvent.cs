/*
 * Relays button clicks by name-lookup to the GameManager object, sending it "Continue" or
 * "StartGame" messages.
 */
using UnityEngine;

public class ButtonEvent : MonoBehaviour
{

    public void ContinueEvent()
    {
        GameObject.Find("GameManager").SendMessage("Continue");
    }

    public void StartEvent()
    {
        GameObject.Find("GameManager").SendMessage("StartGame");
    }
}
