/*
 * Turns a card over by scaling the back to zero width in 0.3 s and then scaling the front from
 * zero width to full size in another 0.3 s. InitUI puts the back face up and cancels any pending
 * front turn, so a replay always starts from the back.
 */
using UnityEngine;

public class TurnCardCtrl : MonoBehaviour {

    public Transform cardBack, cardFront;

    public static Vector3 CARD_NORMAL_SCALE = Vector3.one;
    public static Vector3 CARD_ZERO_SCALE = new Vector3(0, 1, 1);

    public const float TURNCARD_BACKTURN_TIME = 0.3f;
    public const float TURNCARD_FRONTTURN_TIME = 0.3f;

    public void InitUI() {
        this.cardBack.localScale = TurnCardCtrl.CARD_NORMAL_SCALE;
        this.cardFront.localScale = new Vector3(0, 1, 1);
        this.CancelInvoke();
    }

    public void PlayTurnCardAni() {
        this.InitUI();
        TweenScale.Begin(this.cardBack.gameObject, TURNCARD_BACKTURN_TIME, CARD_ZERO_SCALE);
        // The front turn is scheduled by name for when the back tween ends.
        this.Invoke("TurnFrontCard", TURNCARD_BACKTURN_TIME);

        AudioMgr.PlaySound(200012);
    }

    void TurnFrontCard() {
        TweenScale.Begin(this.cardFront.gameObject, TURNCARD_FRONTTURN_TIME, Vector3.one);
    }

}
