using UnityEngine;

/// <summary>
/// Moves the battle camera on top of where it is placed: a fixed offset (the camera looks away
/// while the battle is set up) and screen shakes. A shake has a type (1 up and down, 2 side to
/// side, other both), a range in scene units, a duration in milliseconds and a damping: the
/// range shrinks by damping percent every SHAKE_STEP seconds.
/// </summary>
public class CameraMoveEffect : MonoBehaviour
{
    public const float SHAKE_STEP = 1f / 30f;

    public static CameraMoveEffect instance;

    private Vector3 offset;
    private Vector3 shakeOffset;
    private Vector3 basePos;
    private int shakeType;
    private float shakeRange;
    private float shakeTime;
    private float shakeDamping;
    private float stepTimer;
    private bool shaking;

    void Awake()
    {
        instance = this;
        basePos = transform.localPosition;
    }

    void OnDestroy()
    {
        if (instance == this)
        {
            instance = null;
        }
    }

    public void SetOffset(Vector3 newOffset)
    {
        offset = newOffset;
        Apply();
    }

    public void ResetOffset()
    {
        offset = Vector3.zero;
        Apply();
    }

    public static void ShakeCamera(SkillControlTemplateVO temp)
    {
        if (temp != null)
        {
            ShakeCamera(temp.type, temp.range, temp.duration, temp.damping);
        }
    }

    public static void ShakeCamera(PvpShowTemplateVO temp)
    {
        if (temp != null)
        {
            ShakeCamera(temp.shockType, temp.shockRange, temp.shockDuration, temp.shockDamping);
        }
    }

    public static void ShakeCamera(int type, int range, int duration, int damping)
    {
        if (instance == null || range <= 0 || duration <= 0)
        {
            return;
        }
        instance.shakeType = type;
        instance.shakeRange = range;
        instance.shakeTime = duration / 1000f;
        instance.shakeDamping = Mathf.Clamp(damping, 0, 100) / 100f;
        instance.stepTimer = 0f;
        instance.shaking = true;
    }

    void LateUpdate()
    {
        if (!shaking)
        {
            return;
        }
        shakeTime -= Time.deltaTime;
        stepTimer += Time.deltaTime;
        while (stepTimer >= SHAKE_STEP)
        {
            stepTimer -= SHAKE_STEP;
            shakeRange *= 1f - shakeDamping;
        }
        if (shakeTime <= 0f || shakeRange < 0.01f)
        {
            shaking = false;
            shakeOffset = Vector3.zero;
        }
        else
        {
            float x = shakeType == 1 ? 0f : Random.Range(-shakeRange, shakeRange);
            float y = shakeType == 2 ? 0f : Random.Range(-shakeRange, shakeRange);
            shakeOffset = new Vector3(x, y, 0f);
        }
        Apply();
    }

    void Apply()
    {
        transform.localPosition = basePos + offset + shakeOffset;
    }
}
