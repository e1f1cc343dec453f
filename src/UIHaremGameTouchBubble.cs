/*
 * A bubble in the touch game that floats upward every frame while enabled and runs a short life
 * cycle. Reborn puts it in the living state with its birth effect and collider on. After lifeTime
 * it dies. A first click instead reports it to the panel given in Init, plays the death effect and
 * lets it die after dieTime. Dead disables the component and the collider, clears isActive and
 * stops both effects.
 */
using UnityEngine;

public class UIHaremGameTouchBubble : MonoBehaviour
{
    public enum EmBubbleType
    {
        Red,
        Black
    }

    public UIParticleEffect bubbleBornEffect;
    public UIParticleEffect bubbleDieEffect;
    public EmBubbleType bubbleType;
    public BoxCollider myCollider;

    UIHaremGameTouchPanel gamePanel;
    [HideInInspector]
    public bool isActive;

    public float floatYSpeed = 10f;
    public float lifeTime = 2.6f;
    public float dieTime = 1f;

    float timer = 0;

    enum EmMyStatus
    {
        none,
        bornAndLive,
        clickToDie
    }
    EmMyStatus myStatus = EmMyStatus.none;

    bool hasClicked = false;

    void Update()
    {
        // Rises every frame, including during the death phase; disabling the component in Dead
        // stops the movement.
        transform.localPosition += new Vector3(0, floatYSpeed * Time.deltaTime, 0);

        timer += Time.deltaTime;

        switch (myStatus)
        {
            case EmMyStatus.bornAndLive:
                if (timer >= lifeTime) Dead();
                break;
            case EmMyStatus.clickToDie:
                if (timer >= dieTime) Dead();
                break;
        }
    }

    void Dead()
    {
        this.enabled = false;
        isActive = false;
        myCollider.enabled = false;
        ChangeStatus(EmMyStatus.none);
    }

    void ChangeStatus(EmMyStatus newStatus)
    {
        myStatus = newStatus;
        // Resetting the timer here makes lifeTime and dieTime count from the moment the state
        // changes.
        timer = 0;                            
        switch (myStatus)
        {
            case EmMyStatus.bornAndLive:
                bubbleBornEffect.Play();
                break;
            case EmMyStatus.clickToDie:
                bubbleBornEffect.Stop(false);
                bubbleDieEffect.Play();
                break;
            case EmMyStatus.none:
                bubbleBornEffect.Stop(false);
                bubbleDieEffect.Stop(false);
                break;
        }
    }

    public void Init(UIHaremGameTouchPanel controller)
    {
        gamePanel = controller;
    }

    public void Reborn()
    {
        ChangeStatus(EmMyStatus.bornAndLive);                
        this.enabled = true;
        isActive = true;
        hasClicked = false;
        // The living state plays only the birth effect, so any death effect left from an earlier
        // click is stopped here.
        bubbleDieEffect.Stop(false);
        myCollider.enabled = true;
    }

    public void Kill()
    {
        Dead();
    }

    public void OnClick()
    {
        // The collider stays on during the death phase, so this flag keeps later clicks from
        // reporting the bubble again.
        if (hasClicked)
        {
            return;
        }
        hasClicked = true;
        gamePanel.OnBubbleClicked(this);
        ChangeStatus(EmMyStatus.clickToDie);
    }
}
