/*
 * Lays out a ring of light sprites around this object and, while running, lights them one at a
 * time in a circular chase. Start builds the ring once. StartRun and StopRun switch the chase on
 * and off. Update moves the lit position one step every 0.1 seconds.
 */
using UnityEngine;

public class CompassLight : MonoBehaviour
{
    private const string darkLight = "xyzp_andeng";
    private const string brightLight = "xyzp_liangdeng";

    public static CompassLight Instance = null;
    public float deltaAngle;
    public float R;
    public float time;
    public UISprite[] Lights;
    private GameObject LightObj;
    private int index = 0;
    private bool run = false;

    void Start()
    {
        Instance = this;
        LightObj = Resources.Load("Prefabs/Gambling/Light") as GameObject;
        // The count is 360 divided by the step, truncated. With deltaAngle 30 this gives 12 lights
        // at 0, 30, ... 330 degrees.
        int count = (int)(360 / deltaAngle);
        Lights = new UISprite[count];

        for (int i = 0; i < count; i++)
        {
            float angle = deltaAngle * i;

            Lights[i] = CreateCircle(angle);
        }
    }
    private UISprite CreateCircle(float angle)
    {
        // Converts polar to local coordinates: at angle 90 and R 100, the light sits at (0, 100).
        float x = R * Mathf.Cos(angle * Mathf.Deg2Rad);
        float y = R * Mathf.Sin(angle * Mathf.Deg2Rad);

        GameObject obj = Instantiate(LightObj) as GameObject;
        obj.transform.parent = transform;
        obj.transform.localPosition = new Vector3(x, y, 0);        
        return obj.GetComponent<UISprite>();
    }

    void Update()
    {
        if (!run)
        {
            return;
        }

        time += Time.deltaTime;

        // time accumulates frame deltas and is reset on each step, so the chase moves at most one
        // light per frame and roughly ten times per second.
        if (time < 0.1f)
        {
            return;
        }

        time = 0;
        // Exactly one sprite is bright after each step. index then wraps to 0 after the last
        // light, so the chase loops.
        Lights[index].spriteName = brightLight;
        for (int i = 0; i < Lights.Length; i++)
        {
            if (index == i)
            {
                continue;
            }
            Lights[i].spriteName = darkLight;
        }

        index++;

        if (index >= Lights.Length)
        {
            index = 0;
        }
    }
    

    public void StartRun()
    {
        run = true;
    }

    public void StopRun()
    {
        run = false;
        // Stopping darkens every light and clears the timer but keeps index, so the next run
        // resumes from the same position.
        for (int i = 0; i < Lights.Length; i++)
        {            
            Lights[i].spriteName = darkLight;
        }
        time = 0;
    }
}
