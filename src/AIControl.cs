/*
 * Steers a computer-controlled bike on top of MotoMove. Each physics step it casts a ray forward
 * from GOTargetPoint and swerves while a wall or another bike is ahead. Each frame it also counts
 * down a random timer that alternates random swerves with straight nitro runs. The two paths share
 * rotattionTime: obstacle avoidance sets it to -1 to pause the countdown, and passing the obstacle
 * restarts it at 1–5 seconds. Both run only after isStart and before isFinish.
 */
using UnityEngine;

public class AIControl : MotoMove
{
    public bool hindrance;// To say yes or not obstacles
    private float rotationz;// The angle of inclination obstacles
    public float rotattionTime = 3f;// Time pressure values
     void Start()
    {
        // Random drag multiplier between 0.9 and 1.25, so each AI bike starts at its own pace.
        DragSpeedMaxSet(Random.Range(0.9f, 1.25f));
    }

    void StartRotation(float flag)
    {
        // Any positive flag steers with an axis of 0.75 to 1.25; zero or a negative flag steers
        // with -1.25 to -0.75.
        if (flag > 0)
            AxisHorizontalSet(Random.Range(0.75f, 1.25f));
        else
            AxisHorizontalSet(Random.Range(-1.25f, -0.75f));

        // The limit grows by 0.05 per PosGet unit; for example, PosGet 3 adds 0.15 to the random
        // base.
        DragSpeedMaxSet(Random.Range(0.9f, 1.25f) + 0.05f * PosGet());
    }
    void EndRotation()
    {
        AxisHorizontalSet(0);
        DragSpeedMaxSet(Random.Range(0.75f, 1.25f) + 0.05f * PosGet());
    }


    void FixedUpdate()
    {
        base.FixedUpdate();
        if (isStart && !isFinish)
            AIRotation();
    }
    void Update()
    {
        base.Update();
        if (isStart && !isFinish)
            AiRandomRotation();
    }


    void ResetRotattionTime()
    {
        rotattionTime = Random.Range(1f, 5f);
    }
    void AIRotation()
    {
        RaycastHit[] hit;
        // The ray is 1000 units long, and every hit is checked, not just the nearest.
        hit = Physics.RaycastAll(GOTargetPoint.transform.position, GOTargetPoint.transform.forward, 1000);

        bool find = false;

        foreach (RaycastHit it in hit)
        {
            if (it.collider.tag == "Wall" || it.collider.tag == "Motocycle")
            {
                find = true;

                // The tilt of the first obstacle is stored once, and later hits are compared
                // against it.
                if (!hindrance)
                {
                    Nitro(false);
                    rotationz = it.transform.rotation.eulerAngles.z;
                    hindrance = true;
                    // A value of -1 keeps AiRandomRotation idle until the obstacle is gone.
                    rotattionTime = -1;
                }

                // This runs for every matching hit, so the last hit in the array sets the final
                // steering direction.
                if (rotationz < it.transform.rotation.eulerAngles.z)
                    StartRotation(-1);
                else
                    StartRotation(1);
            }
        }

        // Runs only on the first step with nothing ahead after an obstacle was seen.
        if (!find && hindrance)
        {
            hindrance = false;
            EndRotation();
            ResetRotattionTime();
        }
    }
    void AiRandomRotation()
    {
        if (rotattionTime >= 0)
        {
            rotattionTime -= Time.deltaTime;
            if (rotattionTime <= 0)
            {
                ResetRotattionTime();
                // If the bike is steering, it straightens and boosts; otherwise it drops nitro and
                // swerves in a random direction.
                if (AxisHorizontalGet() != 0)
                {
                    Nitro(true);
                    EndRotation();
                }
                else
                {
                    Nitro(false);
                    StartRotation(Random.Range(-1f, 1f));
                }
            }
        }
    }

}
