/*
 * Moves a bullet along a two-leg path. step starts at -1, so neither leg runs until StartMove
 * stores the ai and player objects, lets SetPath fill path, pathTimes and Distance, and then sets
 * step to 0. On leg 0 the bullet moves toward path[0]; once it is within Distance[0],
 * Step1DoSomething runs and leg 1 begins. Leg 1 moves toward path[1] and never advances, so
 * Step2DoSomething runs on every frame the bullet stays within Distance[1]. Subclasses supply the
 * path and hooks, and can re-aim each frame through the SetPathEverytime methods.
 */
using UnityEngine;

public class BulletPath : MonoBehaviour
{
    //speed
    public float moveSpeed;

    //参照引用
    protected GameObject ai;
    protected GameObject player;

    //memo
    protected Vector2 initPosition;
    protected Vector2[] path = new Vector2[2];
    protected SetTimes[] pathTimes = new SetTimes[2];
    protected int[] Distance = new int[2];
    private int step = -1;

    // Update is called once per frame
    public virtual void Update()
    {
        // The bullet is removed as soon as the AI's HP reaches zero, whichever leg it is on;
        // Unity's Destroy takes effect at the end of the frame, so the rest of this Update still
        // runs.
        if (ai.GetComponent<AI>().CurrentHP <= 0)
            Destroy(this.gameObject);

        if (step == 0)
        {
            if (pathTimes[step] == SetTimes.Everytime)
                SetPathEverytime0();

            transform.position = Vector2.MoveTowards(transform.position, path[step], Time.deltaTime * moveSpeed);

            // Distance holds ints, so the arrival radius is a whole number of units; with 0 the
            // bullet must land exactly on the point, which MoveTowards does once the remaining gap
            // is within one frame's travel.
            if (Vector2.Distance(path[step], transform.position) <= Distance[0])
            {
                Step1DoSomething();
                step = 1;
            }
        }
        else if (step == 1)
        {
            if (pathTimes[step] == SetTimes.Everytime)
                SetPathEverytime1();

            transform.position = Vector2.MoveTowards(transform.position, path[step], Time.deltaTime * moveSpeed);

            if (Vector2.Distance(path[step], transform.position) <= Distance[1])
            {
                Step2DoSomething();
            }
        }
    }

    //其它类的呼叫
    public virtual void StartMove(GameObject goAI, GameObject goPlayer)
    {
        ai = goAI;
        player = goPlayer;

        // The spawn position is saved before SetPath runs, so SetPath overrides can read
        // initPosition.
        initPosition = transform.position;

        SetPath();

        // step is set last, so the first leg cannot start before SetPath has filled the arrays.
        step = 0;
    }

    protected virtual void SetPath() { }

    protected virtual void SetPathEverytime0() { }

    protected virtual void SetPathEverytime1() { }

    protected virtual void Step1DoSomething() { }

    protected virtual void Step2DoSomething() { }

    /// <summary>
    /// With Once, path[step] comes only from SetPath; with Everytime, the matching SetPathEverytime
    /// hook runs every frame before the move.
    /// </summary>
    public enum SetTimes
    {
        Once,
        Everytime
    }
}
