/*
 * Reads per-mount transform keyframes from text assets and plays them back on child transforms.
 * Start builds one child per asset and groups parsed lines by mount and animation name.
 * setNowAnimation picks an animation and resets the clock, then Update copies the current frame
 * into each mount's local position, rotation and scale.
 */
using UnityEngine;
using System.Collections.Generic;
public class MountData : MonoBehaviour {
    public TextAsset[] mountTexts;
    /// <summary>
    /// Keyed by mount index then animation name, e.g. mount 0 and "walk" give "0walk"; each list
    /// keeps file order.
    /// </summary>
    private Dictionary<string, List<mData>> dic = new Dictionary<string, List<mData>>();
    private List<Transform> mountPoints = new List<Transform>();
    private Renderer render;
    private string nowAnimation;
    private float time;
    void Start()
    {
        render = gameObject.GetComponent<Renderer>();
        for (int i = 0; i < mountTexts.Length; i++)
        {
            GameObject g = new GameObject();
            // mountPoints[i] matches mountTexts[i].
            mountPoints.Add(g.transform);
            g.name = "mountPoint" + i;
            g.transform.parent = transform;

            string str = mountTexts[i].text;
            string[] ss = str.Split('\n');
            for (int k = 0; k < ss.Length; k++)
            {
                if (ss[k].Trim().Length == 0) continue;
                // Expected form is name:time:(x,y,z):(x,y,z,w):(x,y,z); a missing field or bad
                // number throws.
                string[] fields = ss[k].Split(':');
                mData mdata = new mData();
                mdata.animationName = fields[0];
                mdata.time = float.Parse(fields[1]);
                mdata.pos = stringtovector3(fields[2]);
                Vector4 temp = stringtovector4(fields[3]);
                mdata.r = new Quaternion(temp.x, temp.y, temp.z, temp.w);
                mdata.scale = stringtovector3(fields[4]);

                string strAnimationName = i + mdata.animationName;
                if (!dic.ContainsKey(strAnimationName))
                {
                    dic.Add(strAnimationName, new List<mData>());
                }
                List<mData> ll = dic[strAnimationName];
                ll.Add(mdata);
            }
        }
    }

    private Vector3 stringtovector3(string str)
    {
        // Drops the first and last characters, the brackets, before splitting on commas.
        str = str.Substring(1, str.Length - 2);
        string[] s = str.Split(',');
        return new Vector3(float.Parse(s[0]), float.Parse(s[1]), float.Parse(s[2]));
    }

    private Vector4 stringtovector4(string str)
    {
        str = str.Substring(1, str.Length - 2);
        string[] s = str.Split(',');
        return new Vector4(float.Parse(s[0]), float.Parse(s[1]), float.Parse(s[2]), float.Parse(s[3]));
    }

    public void setNowAnimation(string n)
    {
        nowAnimation = n;
        // About -0.058 s, so the clamp below holds frame 0 briefly.
        time = -1f / 60f * 3.5f;
    }

    void Update()
    {
        if (nowAnimation == string.Empty)
        {
            return;
        }
        time += Time.deltaTime;
        // Frames advance at 30 per second; the parsed time field is unused. E.g. 0.5 s gives frame
        // 15, which wraps to 5 in a 10-frame list.
        int timer = Mathf.FloorToInt(time * 30f);
        if (timer < 0) timer = 0;

        int mountIndex = -1;
        // Keys serve only as a loop count; mounts lacking the animation are skipped.
        foreach (string item in dic.Keys)
        {
            mountIndex += 1;
            string mm = mountIndex + nowAnimation;
            if (!dic.ContainsKey(mm)) continue;
            List<mData> ll = dic[mm];

            mData mdata = ll[timer % ll.Count];

            mountPoints[mountIndex].transform.localPosition = mdata.pos;
            mountPoints[mountIndex].transform.localRotation = mdata.r;
            mountPoints[mountIndex].transform.localScale = mdata.scale;
        }

    }
}

public class mData
{
    public string animationName;
    public float time;
    public Vector3 pos;
    public Quaternion r;
    public Vector3 scale;
}
