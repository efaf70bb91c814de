/*
 * Runs a zombie's walk along its path as one shared state object that the zombie's state machine
 * enters, updates each frame and exits. On entry it either decides at once, if the zombie already
 * stands on its waypoint, or sets the check timer, speed, animation and heading. The update then
 * tests for arrival. On the last waypoint it hands over to attack or self-explode; otherwise it
 * moves to the next waypoint and switches to turning.
 */
using UnityEngine;

public class ZombieStateWalk : State<Zombie>
{
    /// <summary>
    /// One instance serves every zombie, so all per-zombie data lives on the owner and never on
    /// this object.
    /// </summary>
    private static ZombieStateWalk instance;



    private ZombieStateWalk() { }

    public override void enter(Zombie owner)
    {
        if (owner.pathHelper.isArriveTarget(owner.getPos()))
        {
            if (owner.pathHelper.isFinish())
            {
                owner.hasArriveCar = true;
                //if zombie's target is a car , enter attack task;
                //else enter selfExplode task
                if (owner.type == ObjectType.ZOMBIE_L1)
                {
                    // An L1 zombie explodes if it is already marked to, got no car slot, or is
                    // angry; every other type always attacks.
                    if (owner.willSelfExplode || !owner.isOccupyCarPos || owner.hasAngry)
                    {
                        // The flag is set even when it was false, so later checks on the owner see
                        // the explosion decision.
                        owner.willSelfExplode = true;
                        owner.stateMachine.changeState(ZombieStateSelfExplode.getInstance());
                    }
                    else
                        owner.stateMachine.changeState(ZombieStateAttack.getInstance());
                }
                else
                    owner.stateMachine.changeState(ZombieStateAttack.getInstance());
            }
            else
            {
                // The path is advanced before turning, so the turn state faces the new target.
                owner.pathHelper.setToNext();
                owner.stateMachine.changeState(ZombieStateTurn.getInstance());
            }
        }
        else{
            // The arrival check period shrinks as speed grows: a property_speed of 2 gives a check
            // every 0.05 s.
            owner.timeRegulator.setTimePeriod(0.1f / owner.property_speed);
            owner.timeRegulator.reset();
            if (owner.hasAngry)
            {
                if (owner.type == ObjectType.ZOMBIE_L3)
                {
                    // timeRegulator2 paces the boss footstep sound in update.
                    owner.timeRegulator2.setTimePeriod(0.7f);
                    // Angry L3 runs at twice its base speed, other types at three times.
                    owner.speed = owner.property_speed * 2f;
                }
                else
                    owner.speed = owner.property_speed * 3f;

                owner.zombieAnim.blendRun();
            }
            else
            {
                owner.speed = owner.property_speed;
                owner.zombieAnim.blendWalk();
            }
            // The heading is set only here, and update never re-aims it.
            Vector3 dir = owner.pathHelper.targetPos - owner.getPos();
            owner.direction = dir.normalized;
            owner.transform.rotation = Quaternion.LookRotation(owner.direction);
            owner.isInMove = true;

        }
    }


    public override void exit(Zombie owner)
    {
        owner.isInMove = false;
    }



    public static ZombieStateWalk getInstance()
    {
        if (instance == null)
        {
            instance = new ZombieStateWalk();
        }
        return instance;
    }



    public override void onMessage(Zombie owner, Telegram telegram)
    {
    }

    public override void update(Zombie owner,float deltaTime)
    {
        // Arrival is tested only when the regulator fires, not every frame.
        if (owner.timeRegulator.isReady(deltaTime))
        {
            if (owner.pathHelper.isArriveTarget(owner.getPos()))
            {
                if (owner.pathHelper.isFinish())
                {
                    owner.hasArriveCar = true;
                    //if zombie's target is a car , enter attack task;
                    //else enter selfExplode task
                    if (owner.type == ObjectType.ZOMBIE_L1)
                    {
                        if (owner.willSelfExplode || !owner.isOccupyCarPos || owner.hasAngry)
                        {
                            owner.willSelfExplode = true;
                            owner.stateMachine.changeState(ZombieStateSelfExplode.getInstance());
                        }
                        else
                            owner.stateMachine.changeState(ZombieStateAttack.getInstance());
                    }
                    else
                        owner.stateMachine.changeState(ZombieStateAttack.getInstance());
                }
                else
                {
                    owner.pathHelper.setToNext();
                    owner.stateMachine.changeState(ZombieStateTurn.getInstance());
                }
            }
        }
        // The footstep timer runs every frame, independent of the arrival checks.
        if (owner.type == ObjectType.ZOMBIE_L3)
        {
            if (owner.timeRegulator2.isReady(deltaTime))
            {
                MonoInstance<AudioController>.instance.play(AudioType.ZOMBIE_BOSS_STEP);
            }

        }
    }
}
