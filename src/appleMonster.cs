/*
 * Drives an enemy that wakes when the EatApple count on appleCountHolder rises above zero and
 * walks back to the NavMonsterRest point when the count falls to zero or below. While huntApple is
 * set, Update runs a per-frame state machine. It wanders between named waypoints, pausing about 10
 * seconds near each, and switches its target to the player when seePlayer is set. It attacks
 * inside attackRange once a forward raycast confirms line of sight. Coroutines handle the timed
 * transitions: the three-second stop before resting, the ten-second pause before patrolling again,
 * and waiting out the attack clip. They share target, agent speed and animation state with Update
 * through the class fields, and Start must run first because it caches the waypoint, player and
 * agent references every later call uses.
 */
using System;
using System.Collections;
using UnityEngine;




public class appleMonster : MonoBehaviour
{
    

    public Transform myTransform;

    /// <summary>
    /// Current navigation goal, which may be a waypoint, the rest point or the player; Update and
    /// the coroutines pass its position to SetDestination.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Filled by name in Start; newNav chooses among these by number.
    /// </summary>
    public Transform nav1;
    public Transform nav2;
    public Transform nav3;
    public Transform nav4;
    public Transform nav5;
    public Transform nav6;
    public Transform nav7;
    public Transform nav8;
    public Transform nav9;
    public Transform nav10;
    public Transform nav11;
    public Transform nav12;
    public Transform nav13;
    public Transform nav14;
    public Transform navMonsterRest;
    public Transform player;

    public NavMeshAgent navComponent;

    /// <summary>
    /// Gates the waypoint dwell cycle: randomNav only moves on while this is true, and Update turns
    /// it off as soon as timer reaches 10.
    /// </summary>
    public bool timerOnOff = true;
    public bool timerStop;
    public bool seePlayer;
    public bool attackingPlayer;
    public bool FollowPlayer;
    /// <summary>
    /// True while patrolling and false while chasing; it chooses between the walk and follow
    /// footstep clips and decides whether randomNav may run.
    /// </summary>
    public bool stopFollow = true;
    public bool robotdead = false;
    public bool playerHiding;
    public bool monsterSearch;
    public bool waypointWaitTime;
    public bool breakDoor;
    public bool startHittingPlayer;
    public bool stopHittingPlayer;
    public bool PlayerVisible;
    public bool DoorOpenVisible;
    public bool DoorClosedVisible;
    public bool garderobVisible;
    public bool stopAndAttackPlayer;
    public bool slendrinaActive;
    public bool waypointStop;
    public bool huntingPlayer;

    
    /// <summary>
    /// Seconds spent near the current waypoint; Start seeds it at 15 so the first waypoint reached
    /// hands off to a new one at once.
    /// </summary>
    public float timer;
    /// <summary>
    /// Counts hunting seconds; above 40 without a chase it forces a new random waypoint, and
    /// randomNavAfterAttack zeroes it.
    /// </summary>
    public float Stucktimer;
    public bool StucktimerOnOff;

    public float Huntingtimer;
    public bool HuntingtimerOn;

    /// <summary>
    /// Waypoint pick; it is a float, so the integer results of Random.Range are compared by exact
    /// equality.
    /// </summary>
    public float number;
    public float numberRoar;

    public GameObject animationHolder;

    public float damping;
    public int damp = 5;

    public float rotationSpeed;

    /// <summary>
    /// World-unit thresholds compared with distance: inside attackRange the monster strikes, and
    /// between attackRange and seeRange it follows.
    /// </summary>
    public float seeRange = 10;
    public float attackRange = 4;
    public float stopFollowRange = 4;

    public float distance;
    public float distanceWaypoint;

    private bool soundEffectPlay;

    public float RobotRotatespeed = 0.1f;

    public GameObject robotEyes;

    public GameObject yellowRay1;
    public GameObject yellowRay2;

    public GameObject RedRay;

    public GameObject monsterAnimHandDoor;

    public GameObject roboteyeBack;

    public GameObject monsterHeadAnim;

    public GameObject followSoundHolder;

    public GameObject roarSoundHolder;

    public GameObject FootstepSoundHolder;

    public GameObject BreathingSoundHolder;

    public GameObject musicHolder;

    public bool PlayerDead;

    public bool ManiacSeeLocker;

    public bool ManiacOpenLocker;

    public bool seeLockerDoor;

    public bool seeSmashDoor;

    public GameObject LockerButtons;

    /// <summary>
    /// Seconds the monster keeps believing it sees the player without line of sight; each raycast
    /// hit on the player refills it to 10.
    /// </summary>
    public float playerVisibleTimer;

    public float yellowRayLenght;
    public GameObject maniacHandSmash;

    public bool reduseraTimerHiding;

    public GameObject soundeffectsHolder;

    public AudioClip maniacFootstepsWalk;

    public AudioClip maniacFootstepsFollow;

    public bool maniacSeePlayer;

    public GameObject breathSoundHolder;

    public GameObject screamSoundHolder;

    public bool maniacMoving;

    /// <summary>
    /// Latch that keeps audio.Play from being called every frame, which would restart the clip each
    /// time.
    /// </summary>
    public bool footstepPlaying;

    public GameObject appleCountHolder;

    /// <summary>
    /// Edge latch on the apple count, so the hunt starts once per rise above zero and noHuntApple
    /// runs once per fall.
    /// </summary>
    public bool startWalking;

    /// <summary>
    /// Master switch for hunting; most of Update and the methods followPlayer, stopfollowPlayer,
    /// attackPlayer, randomNavAfterAttack, randomNav and newNav do nothing while it is false.
    /// </summary>
    public bool huntApple;

    public GameObject appleAttackHolder;
    /// <summary>
    /// Edge latch so the appleAttackHolder animation starts once each time attackingPlayer turns
    /// true.
    /// </summary>
    public bool attackingApples;
    /// <summary>
    /// Resolves scene objects by exact name with GameObject.Find, so Nav1 to Nav14, NavMonsterRest
    /// and Player must exist or the .transform access throws. The footstep source is given its walk
    /// clip but stays silent until the monster first moves.
    /// </summary>
    public void Start()
    {

        AudioSource footsteps;

        footsteps = this.GetComponent<AudioSource>();

        footsteps.clip = maniacFootstepsWalk;
        footsteps.Stop();

        stopFollow = true;

        // Default start target, kept when number is outside 1 to 28, for example a value of 0.
        target = GameObject.Find("NavMonsterRest").transform;

        // Each waypoint covers two values of number, so 1 or 2 gives Nav1 and 27 or 28 gives
        // Nav14.
        if (number == 1 || number == 2) target = GameObject.Find("Nav1").transform;
        if (number == 3 || number == 4) target = GameObject.Find("Nav2").transform;
        if (number == 5 || number == 6) target = GameObject.Find("Nav3").transform;
        if (number == 7 || number == 8) target = GameObject.Find("Nav4").transform;
        if (number == 9 || number == 10) target = GameObject.Find("Nav5").transform;
        if (number == 11 || number == 12) target = GameObject.Find("Nav6").transform;
        if (number == 13 || number == 14) target = GameObject.Find("Nav7").transform;
        if (number == 15 || number == 16) target = GameObject.Find("Nav8").transform;
        if (number == 17 || number == 18) target = GameObject.Find("Nav9").transform;
        if (number == 19 || number == 20) target = GameObject.Find("Nav10").transform;
        if (number == 21 || number == 22) target = GameObject.Find("Nav11").transform;
        if (number == 23 || number == 24) target = GameObject.Find("Nav12").transform;
        if (number == 25 || number == 26) target = GameObject.Find("Nav13").transform;
        if (number == 27 || number == 28) target = GameObject.Find("Nav14").transform;

        monsterHeadAnim.animation.Play("ManiacHeadAnim");

        // The rest clip plays at half speed while the monster waits for apples.
        animationHolder.animation["rest"].speed = 0.5f;
        animationHolder.animation.CrossFade("rest");

        timer = 15;

        navComponent = transform.GetComponent<NavMeshAgent>();
        player = GameObject.Find("Player").transform;

       
        nav1 = GameObject.Find("Nav1").transform;
        nav2 = GameObject.Find("Nav2").transform;
        nav3 = GameObject.Find("Nav3").transform;
        nav4 = GameObject.Find("Nav4").transform;
        nav5 = GameObject.Find("Nav5").transform;
        nav6 = GameObject.Find("Nav6").transform;
        nav7 = GameObject.Find("Nav7").transform;
        nav8 = GameObject.Find("Nav8").transform;
        nav9 = GameObject.Find("Nav9").transform;
        nav10 = GameObject.Find("Nav10").transform;
        nav11 = GameObject.Find("Nav11").transform;
        nav12 = GameObject.Find("Nav12").transform;
        nav13 = GameObject.Find("Nav13").transform;
        nav14 = GameObject.Find("Nav14").transform;
        navMonsterRest = GameObject.Find("NavMonsterRest").transform;

        StucktimerOnOff = true;


        // Begins in slow breathing; followPlayer switches it to fast and stopfollowPlayer back to
        // slow.
        breathSoundHolder.GetComponent<maniacBreath>().maniacBreathSlow();
    }

   
    /// <summary>
    /// Steps run in a fixed order each frame: distances, the apple-count switch, resting, the
    /// attack animation, and then, only while huntApple is set, the visibility timer, chase and
    /// attack decisions, waypoint timing, destination update, raycasts, turning and stuck
    /// detection. Later steps can overwrite a target or animation chosen earlier in the same frame.
    /// </summary>
    public void Update()
    {
        navComponent.updateRotation = true;


        // Both distances are recomputed before any decision; distanceWaypoint uses whatever target
        // held at the end of the previous frame.
        distance = Vector3.Distance(player.position, transform.position);
        distanceWaypoint = Vector3.Distance(target.position, transform.position);

        // Rising edge of the apple count: the first frame with at least one apple starts the hunt,
        // picks a random waypoint and lights the eyes.
        if(appleCountHolder.GetComponent<EatApple>().appleCount > 0)
        {
            if(!startWalking)
            {
                startWalking = true;
                huntApple = true;

                StartCoroutine(randomNavAfterAttack());

                robotEyes.SetActive(true);
                
            }
        }

        if(appleCountHolder.GetComponent<EatApple>().appleCount <= 0)
        {
            // SetDestination still uses the target from before the reassignment below, so the
            // agent only heads for the rest point from the next frame on.
            navComponent.SetDestination(target.position);
            target = GameObject.Find("NavMonsterRest").transform;

            // Falling edge: noHuntApple holds the monster still for three seconds before sending
            // it home.
            if (startWalking == true)
            {
                startWalking = false;
                StartCoroutine(noHuntApple());
            }

            // Walk animation and footsteps while the agent moves toward rest; footstepPlaying
            // stops the clip from restarting every frame.
            if (navComponent.velocity != Vector3.zero)
            {
                animationHolder.animation.CrossFade("Walk");
                animationHolder.animation["Walk"].speed = 1.0f;

                if(!footstepPlaying)
                {
                    footstepPlaying = true;

                    audio.clip = maniacFootstepsWalk;
                    audio.Play();
                }
            }

            
            
        }

        // Within 2 units of the target. With no apples left, huntApple is cleared only here, so it
        // stays set during the walk home. A stationary agent gets speed 0, which holds until
        // newNav, followPlayer, randomNavAfterAttack or noHuntApple sets it back to 3.6.
        if(distanceWaypoint < 2 )
        {
            if (appleCountHolder.GetComponent<EatApple>().appleCount <= 0) huntApple = false;

            if (navComponent.velocity != Vector3.zero)
            {
                animationHolder.animation.CrossFade("Walk");
                animationHolder.animation["Walk"].speed = 1.0f;

                if(!footstepPlaying)
                {
                    footstepPlaying = true;

                    audio.clip = maniacFootstepsWalk;
                    audio.Play();
                }
            }
            else
            {
                navComponent.speed = 0;

                animationHolder.animation["rest"].speed = 0.5f;
                animationHolder.animation.CrossFade("rest");
            }

        }

        if(attackingPlayer == true)
        {
            if(!attackingApples)
            {
                attackingApples = true;

                appleAttackHolder.animation.Play("appleMonsterAttack");
            }
        }
        else
        {
            attackingApples = false;
        }



        // Animation and footsteps while hunting, keyed on whether the agent has velocity; the two
        // stopFollow branches differ only in the footstep clip, walk while patrolling and follow
        // while chasing.
        if (huntApple == true)
        {



            if (navComponent.velocity != Vector3.zero)
            {
                maniacMoving = true;

                if (stopFollow == true)
                {
                    animationHolder.animation.CrossFade("Walk");
                    animationHolder.animation["Walk"].speed = 1.0f;

                    if (!footstepPlaying)
                    {
                        footstepPlaying = true;

                        audio.clip = maniacFootstepsWalk;
                        audio.Play();
                    }
                }
                else if (stopFollow == false)
                {
                    animationHolder.animation.CrossFade("Walk");
                    animationHolder.animation["Walk"].speed = 1.0f;

                    if (!footstepPlaying)
                    {
                        footstepPlaying = true;

                        audio.clip = maniacFootstepsFollow;
                        audio.Play();
                    }
                }
            }
            else
            {
                maniacMoving = false;

                if (stopFollow == true)
                {

                    animationHolder.animation["idle"].speed = 0.3f;
                    animationHolder.animation.CrossFade("idle");

                    if (footstepPlaying == true)
                    {
                        footstepPlaying = false;

                        audio.Stop();
                    }

                }
                else if (stopFollow == false)
                {
                    animationHolder.animation["idle"].speed = 0.3f;
                    animationHolder.animation.CrossFade("idle");

                    if (footstepPlaying == true)
                    {
                        footstepPlaying = false;

                        audio.Stop();
                    }
                }
            }

            // The smash hand object mirrors seePlayer.
            if (seePlayer == true) maniacHandSmash.SetActive(true);
            else if (seePlayer == false) maniacHandSmash.SetActive(false);

            // Visibility countdown, running only while the player is believed seen and not being
            // attacked. For example, after a raycast hit sets it to 10, ten seconds without
            // another hit bring it to 0 and seePlayer is cleared. It is refilled to 10 only when
            // the ray is not currently on the player. Within this script seePlayer is only ever
            // set to false.
            if (seePlayer == true && attackingPlayer == false) playerVisibleTimer -= Time.deltaTime;

            if (playerVisibleTimer <= 0)
            {
                seePlayer = false;

                if (PlayerVisible == false)
                {
                    Debug.Log("Timer på 0");
                    seePlayer = false;
                    playerVisibleTimer = 10;
                }
            }


            // Hiding shortens the countdown once per hiding spell: 7 seconds left becomes 2, while
            // 1.5 left is untouched; reduseraTimerHiding resets when the player stops hiding.
            if (playerHiding == true)
            {
                if (reduseraTimerHiding == false && playerVisibleTimer > 2)
                {
                    reduseraTimerHiding = true;
                    playerVisibleTimer = 2;
                }
            }
            else if (playerHiding == false) reduseraTimerHiding = false;
        }

        // Chase and attack decisions. While the player hides, reaching the hiding spot without
        // line of sight either blocks hits or, next to a locker, sets ManiacOpenLocker for the
        // locker raycast below.
        if(huntApple == true)
        {
        if (playerHiding == true)
        {
            if (seePlayer == true)
            {
                if (PlayerVisible == false)
                {
                    attackingPlayer = false;
                    followPlayer();

                    if (ManiacSeeLocker == false) stopHittingPlayer = true;
                    else if (ManiacSeeLocker == true)
                    {
                        ManiacOpenLocker = true;
                        Debug.Log("Står vid skåpet");
                    }
                }
                else if (PlayerVisible == true)
                {
                    // An attack needs line of sight and a distance under attackRange; hits are
                    // unblocked before attackPlayer starts so it plays the strike.
                    if (distance < attackRange)
                    {
                        stopHittingPlayer = false;
                        attackingPlayer = true;
                        StartCoroutine(attackPlayer());
                    }
                    else if (seeLockerDoor == true) stopHittingPlayer = true;
                }

            }
            else if (seePlayer == false && PlayerVisible == false)
            {
                if (seeLockerDoor == true) stopHittingPlayer = true;
                attackingPlayer = false;
            }
        }
        else if (playerHiding == false)
        {
            // Not hiding: a seen player inside attackRange is attacked only when the ray also hits
            // them and no locker door is ahead; otherwise the monster keeps following. A distance
            // exactly equal to attackRange matches neither branch.
            if (distance < attackRange && seePlayer == true)
            {
                if (PlayerVisible == true)
                {
                    if (seeLockerDoor == false)
                    {
                        attackingPlayer = true;
                        target = player;
                        StartCoroutine(attackPlayer());
                        stopHittingPlayer = false;
                    }
                }
                else
                {
                    attackingPlayer = false;
                    followPlayer();
                }


            }
            else if (distance > attackRange && distance < seeRange)
            {
                if (seePlayer == true)
                {
                    attackingPlayer = false;
                    followPlayer();

                    // FollowPlayer marks the chase as started so audio.Play runs once when it
                    // begins.
                    if (FollowPlayer == false)
                    {
                        FollowPlayer = true;

                        audio.Play();
                    }
                }



            }


        }

        
       
        // Waypoint dwell cycle traced from Start. timer begins at 15, so on first coming within 7
        // units of the target randomNav picks a new one at once, then the check below zeroes timer
        // and turns timerOnOff off. The timer stays frozen on the walk to the new waypoint and
        // restarts within 7 units of it; after about 10 seconds there randomNav moves on again.
        // randomNav must see timer at 10 or more before the reset later in the same frame.
        if (huntApple == true)
        {

            if ( !timerStop && timerOnOff == true) timer += Time.deltaTime;

            if (huntApple == true)
            {
                if (distanceWaypoint < 7)
                {
                    if (attackingPlayer == false)
                    {
                        if (stopFollow == true)
                        {
                            timerOnOff = true;

                            randomNav();
                        }

                    }
                }
            }



            

            if (huntApple == true)
            {
                if (timer >= 10)
                {
                    timerOnOff = false;
                    timer = 0;
                }
            }

            
        }

        

        


        // Re-aims the agent every hunting frame; the target check skips frames where target is
        // null or destroyed.
        if( huntApple == true && target)
        {

            navComponent.SetDestination(target.position);


                // waypointStop alternates so each idle-or-walk switch and audio call happens once
                // per crossing of the 3-unit radius: cleared on the way in while the dwell timer
                // runs, set on the way out once it is off.
                if (seePlayer == false)
                {
                    if (distanceWaypoint < 3)
                    {
                        if (timerOnOff == true && waypointStop == true)
                        {
                            Debug.Log("15");
                            if (maniacMoving == false)
                            {
                                animationHolder.animation["idle"].speed = 0.3f;
                                animationHolder.animation.CrossFade("idle");

                                audio.Stop();
                            }
                            else if (maniacMoving == true)
                            {
                                animationHolder.animation.CrossFade("Walk");
                                animationHolder.animation["Walk"].speed = 1.0f;

                                audio.clip = maniacFootstepsWalk;
                                audio.Play();
                            }


                            waypointStop = false;

                        }
                    }
                    else if (distanceWaypoint > 3 && timerOnOff == false && seePlayer == false && waypointStop == false)
                    {
                        Debug.Log("16");

                        if (maniacMoving == true)
                        {
                            animationHolder.animation.CrossFade("Walk");
                            animationHolder.animation["Walk"].speed = 1.0f;

                            audio.clip = maniacFootstepsWalk;
                            audio.Play();
                        }
                        else if (maniacMoving == false)
                        {
                            animationHolder.animation["idle"].speed = 0.3f;
                            animationHolder.animation.CrossFade("idle");

                            audio.Stop();
                        }

                        waypointStop = true;
                    }
                }



        }

        // A seen player becomes the target, and inside seeRange stopFollow is cleared to start the
        // chase. Losing sight during a chase returns to patrol through stopfollowPlayer, which
        // schedules a random waypoint.
        if(huntApple == true)
        {
            if(seePlayer == true)
            {
                

                target = player;

                if (distance < seeRange)
                {
                    Debug.Log("Stop Follow False");
                    stopFollow = false;
                    if (attackingPlayer == false) followPlayer();
                }
            }
            else if(seePlayer == false && stopFollow == false)
            {
                stopfollowPlayer();
                Debug.Log("Stop Follow True");
                stopFollow = true;

                if (maniacMoving == true)
                {
                    animationHolder.animation.CrossFade("Walk");
                    animationHolder.animation["Walk"].speed = 1.0f;

                    audio.clip = maniacFootstepsWalk;
                    audio.Play();
                }
                else if (maniacMoving == false)
                {
                    animationHolder.animation["idle"].speed = 0.3f;
                    animationHolder.animation.CrossFade("idle");

                    audio.Stop();
                }

                FollowPlayer = false;

                
            }
        }


        
        RaycastHit hit;
        // Initialised because the door raycast below reads fwdDoor outside the block that assigns
        // it, and C# requires definite assignment.
        Vector3 fwdDoor = Vector3.zero;

        if (huntApple == true)
        {

            Vector3 fwd = yellowRay1.transform.TransformDirection(Vector3.forward);
            fwdDoor = yellowRay2.transform.TransformDirection(Vector3.forward);

            // Debug.DrawRay only draws in the editor, here with fixed lengths of 20 and 3; the
            // long cast's real range is yellowRayLenght.
            Debug.DrawRay(yellowRay1.transform.position, fwd * 20, Color.yellow);
            Debug.DrawRay(yellowRay2.transform.position, fwdDoor * 3, Color.yellow);

            // The long forward ray confirms line of sight: a Player or maniacKnife tag counts as
            // seeing the player and refills playerVisibleTimer to 10, while any other hit clears
            // PlayerVisible. When the ray hits nothing, PlayerVisible keeps its last value.
            if (Physics.Raycast(yellowRay1.transform.position, fwd, out hit, yellowRayLenght))
            {
                

                if (seePlayer == true)
                {
                    if (hit.collider.gameObject.tag == "Player" || hit.collider.gameObject.tag == "maniacKnife")
                    {
                        print("Hit Player");
                        PlayerVisible = true;
                        DoorClosedVisible = false;
                        DoorOpenVisible = false;
                        playerVisibleTimer = 10;
                    }
                    else
                        PlayerVisible = false;


                    if (hit.collider.gameObject.tag == "doorClosed")
                    {
                        print("See Door Closed");
                    }
                    else if (hit.collider.gameObject.tag == "doorOpen")
                    {
                        print("See Door Open");
                    }
                }
                else print("Not See anything");

                
            }

        }

        // Short 3-unit ray for lockers and doors, cast only while the player is believed seen.
        if (Physics.Raycast(yellowRay2.transform.position, fwdDoor, out hit, 3) && huntApple == true && seePlayer == true)
        {
            
            
            
                if (hit.collider.gameObject.tag == "lockerDoor")
                {
                    print("See lockerDoor");
                    seeLockerDoor = true;

                    // Opens a closed locker once: retagging it as Untagged stops later rays from
                    // matching lockerDoor, so the animation and sound do not replay.
                    if (ManiacSeeLocker == true && hit.collider.gameObject.GetComponent<lockerdoorscript>().doorOpen == false)
                    {
                        hit.collider.gameObject.animation.Play("LockerDoorOpen");
                        hit.collider.gameObject.tag = "Untagged";

                        soundeffectsHolder.GetComponent<soundEffects>().openLockerDoor();

                    }
                }
                else
                {
                    print("Not See lockerDoor");
                    seeLockerDoor = false;
                }


                // A closed inner door ahead halts the chase animation and footsteps; both door
                // tags get the same idle and silence while chasing.
                if (hit.collider.gameObject.tag == "innerdoorHClosed")
                {
                    print("See innerDoor");

                    if (stopFollow == false)
                    {
                        animationHolder.animation["idle"].speed = 0.3f;
                        animationHolder.animation.CrossFade("idle");

                        audio.Stop();
                    }

                }
                else print("Not See innerDoor");



                if (hit.collider.gameObject.tag == "innerdoorVClosed")
                {
                    

                    if (stopFollow == false)
                    {
                        print("See innerDoor");
                        animationHolder.animation["idle"].speed = 0.3f;
                        animationHolder.animation.CrossFade("idle");

                        audio.Stop();
                    }

                }
                else print("Not See innerDoor");

            
        }

        

        // Close-range turning when the player is believed seen but not in the ray. Slerp moves
        // Time.deltaTime * RobotRotatespeed of the remaining angle each frame, about 0.0017 at 60
        // fps with the default 0.1, so the turn is slow. stoppingDistance 2 halts the agent short
        // of the target.
        if (seePlayer == true && huntApple == true && PlayerVisible == false)
        {
            if (distance < attackRange)
            {
                Vector3 relativePos = (target.position - transform.position).normalized;
                Quaternion rotation = Quaternion.LookRotation(relativePos);
                transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * RobotRotatespeed);
                navComponent.stoppingDistance = 2;
            }


        }




        // Stuck guard: after more than 40 seconds of hunting without an active chase, a fresh
        // random waypoint is chosen.
        if (huntApple == true)
        {

            if (StucktimerOnOff == true) Stucktimer += Time.deltaTime;

            if (Stucktimer > 40 && !FollowPlayer)
            {
                Stucktimer += Time.deltaTime;

                Stucktimer = 0;

                StartCoroutine(randomNavAfterAttack());
            }

        }

        }
    }





    /// <summary>
    /// Runs when the apple count drops to zero or below. The monster freezes idle for three
    /// seconds, then, unless apples returned meanwhile, drops every chase flag. It walks to
    /// NavMonsterRest at speed 3.6 with no stopping margin, so it settles on the point itself.
    /// </summary>
    public IEnumerator noHuntApple()
    {
        navComponent.speed = 0;

        animationHolder.animation["idle"].speed = 0.3f;
        animationHolder.animation.CrossFade("idle");

        if (footstepPlaying == true)
        {
            footstepPlaying = false;

            audio.Stop();
        }

        yield return new WaitForSeconds(3);

        // Apples came back during the wait, so the hunt goes on.
        if (startWalking) yield break;

        robotEyes.SetActive(false);
        seePlayer = false;
        stopFollow = true;
        FollowPlayer = false;

        // As in Update, SetDestination here uses the old target; Update aims at the rest point
        // from the next frame while no apples remain.
        navComponent.SetDestination(target.position);
        target = GameObject.Find("NavMonsterRest").transform;

        navComponent.speed = 3.6f;
        navComponent.stoppingDistance = 0;

        animationHolder.animation.CrossFade("Walk");
        animationHolder.animation["Walk"].speed = 1.0f;

        audio.clip = maniacFootstepsWalk;
        audio.Play();

        waypointWaitTime = false;

        breathSoundHolder.GetComponent<maniacBreath>().maniacBreathSlow();
    }

    /// <summary>
    /// After 3 seconds, if no such pause is already running, turns one step toward the target and
    /// holds stopAndAttackPlayer true for 6 seconds. RotateTowards limits that step to
    /// Time.deltaTime * RobotRotatespeed degrees, a small fraction of a degree with the default
    /// 0.1.
    /// </summary>
    public IEnumerator stopAndAttack()
    {
        
        yield return new WaitForSeconds(3);

        if (stopAndAttackPlayer == false)
        {
            Vector3 relativePos = target.position - transform.position;
            Quaternion rotation = Quaternion.LookRotation(relativePos);
            transform.rotation = Quaternion.RotateTowards(transform.rotation, rotation, Time.deltaTime * RobotRotatespeed);

            stopAndAttackPlayer = true;

            yield return new WaitForSeconds(6);

            stopAndAttackPlayer = false;
        }
    }

    public void playerStillHiding()
    {
        
    }



    /// <summary>
    /// Enters chase mode without setting a destination; Update handles target and SetDestination.
    /// The maniacSeePlayer latch makes fast breathing and the scream fire once per chase until
    /// stopfollowPlayer clears it, and stoppingDistance 2.3 keeps the agent just short of the
    /// player.
    /// </summary>
    public void followPlayer()
    {
        if (huntApple == true)
        {
            if (maniacSeePlayer == false)
            {
                maniacSeePlayer = true;
                breathSoundHolder.GetComponent<maniacBreath>().maniacBreathFast();
                screamSoundHolder.GetComponent<MainManiacAudioControl>().maniacSeePlayer();
            }

            print("FOLLOW PLAYER!!");

            // Only the clip is swapped here; playback is started by the FollowPlayer latch or
            // Update's footstep logic.
            audio.clip = maniacFootstepsFollow;

            navComponent.stoppingDistance = 2.3f;
            navComponent.speed = 3.6f;

            if (maniacMoving == true)
            {
                animationHolder.animation.CrossFade("Walk");
                animationHolder.animation["Walk"].speed = 1.0f;
            }
            else if (maniacMoving == false)
            {
                animationHolder.animation["idle"].speed = 0.3f;
                animationHolder.animation.CrossFade("idle");

                audio.Stop();
            }

            if (startHittingPlayer == true) startHittingPlayer = false;


        }
    }

    /// <summary>
    /// Ends a chase: slows the breathing if it was fast, lets the dwell timer run again and starts
    /// randomNavAfterAttack, which picks a new waypoint at once and restores speed after 10
    /// seconds.
    /// </summary>
    public void stopfollowPlayer()
    {
        if (huntApple == true)
        {
            if (maniacSeePlayer == true)
            {
                maniacSeePlayer = false;
                breathSoundHolder.GetComponent<maniacBreath>().maniacBreathSlow();
            }

            

            waypointWaitTime = true;
            timerStop = false;

            StartCoroutine(randomNavAfterAttack());

            FollowPlayer = false;

            
        }
    }




    /// <summary>
    /// Plays one strike when the player is in line of sight and hits are not blocked. The wait is
    /// the clip's real playing time, length divided by speed: a 1.2-second clip at 0.6 takes 2
    /// seconds, after which startHittingPlayer is set. The agent is then stopped at speed 0, and
    /// without line of sight further hits are blocked instead.
    /// </summary>
    public IEnumerator attackPlayer()
    {
        if (huntApple == true)
        {
            FollowPlayer = false;
            print("Attack Player");
            if (PlayerVisible == true)
            {
                if (stopHittingPlayer == false)
                {
                    animationHolder.animation["attack"].speed = 0.6f;
                    animationHolder.animation.CrossFade("attack");

                    yield return new WaitForSeconds(animationHolder.animation["attack"].length / animationHolder.animation["attack"].speed);

                    audio.Stop();

                    startHittingPlayer = true;
                }
                else
                {
                    startHittingPlayer = false;
                    audio.Stop();
                }

                navComponent.speed = 0;
            }
            else if (PlayerVisible == false)
            {
                stopHittingPlayer = true;
                startHittingPlayer = false;
                audio.Stop();
            }
        }

    }



    

    /// <summary>
    /// Picks a waypoint at once, then waits 10 seconds before restoring speed, animation and
    /// footsteps and clearing attackingPlayer. Random.Range with int arguments excludes the upper
    /// bound, so number runs from 1 to 28 and each of the 14 waypoints has a 1 in 14 chance; for
    /// example 17 gives Nav9.
    /// </summary>
    public IEnumerator randomNavAfterAttack()
    {
        if (huntApple == true)
        {
            stopFollow = true;
            FollowPlayer = false;

            number = UnityEngine.Random.Range (1, 29);

            if (number == 1 || number == 2) target = GameObject.Find("Nav1").transform;
            if (number == 3 || number == 4) target = GameObject.Find("Nav2").transform;
            if (number == 5 || number == 6) target = GameObject.Find("Nav3").transform;
            if (number == 7 || number == 8) target = GameObject.Find("Nav4").transform;
            if (number == 9 || number == 10) target = GameObject.Find("Nav5").transform;
            if (number == 11 || number == 12) target = GameObject.Find("Nav6").transform;
            if (number == 13 || number == 14) target = GameObject.Find("Nav7").transform;
            if (number == 15 || number == 16) target = GameObject.Find("Nav8").transform;
            if (number == 17 || number == 18) target = GameObject.Find("Nav9").transform;
            if (number == 19 || number == 20) target = GameObject.Find("Nav10").transform;
            if (number == 21 || number == 22) target = GameObject.Find("Nav11").transform;
            if (number == 23 || number == 24) target = GameObject.Find("Nav12").transform;
            if (number == 25 || number == 26) target = GameObject.Find("Nav13").transform;
            if (number == 27 || number == 28) target = GameObject.Find("Nav14").transform;

            yield return new WaitForSeconds(10);

            navComponent.speed = 3.6f;
            if (maniacMoving == true)
            {
                animationHolder.animation.CrossFade("Walk");
                animationHolder.animation["Walk"].speed = 1.0f;

                audio.clip = maniacFootstepsWalk;
                audio.Play();
            }
            else if (maniacMoving == false)
            {
                animationHolder.animation["idle"].speed = 0.3f;
                animationHolder.animation.CrossFade("idle");

                audio.Stop();
            }

            attackingPlayer = false;

            print("Now Move On!!");



            Stucktimer = 0;

            



        }
    }


    /// <summary>
    /// Called from Update near a waypoint; it acts only once the dwell timer has reached 10. The
    /// integer Random.Range(1, 8) yields 1 to 7, so this path chooses among nav1 to nav7, while
    /// randomNavAfterAttack reaches all 14.
    /// </summary>
    public void randomNav()
    {
        if (huntApple == true)
        {
            if (timerOnOff == true)
            {
                waypointWaitTime = true;

                if (timer >= 10)
                {
                    navComponent.speed = 0;

                    if (maniacMoving == false)
                    {
                        animationHolder.animation["idle"].speed = 0.3f;
                        animationHolder.animation.CrossFade("idle");

                        audio.Stop();
                    }
                    else if (maniacMoving == true)
                    {
                        animationHolder.animation.CrossFade("Walk");
                        animationHolder.animation["Walk"].speed = 1.0f;

                        audio.clip = maniacFootstepsWalk;
                        audio.Play();
                    }



                    number = UnityEngine.Random.Range(1, 8);
                    newNav();
                }

            }
        }
    }

    /// <summary>
    /// Maps number directly onto the cached nav fields and restarts the agent at 3.6; a number
    /// outside 1 to 14 leaves target unchanged.
    /// </summary>
    public void newNav()
    {
        if (huntApple == true)
        {
            navComponent.speed = 3.6f;


            waypointWaitTime = false;

            if (number == 1) target = nav1;
            if (number == 2) target = nav2;
            if (number == 3) target = nav3;
            if (number == 4) target = nav4;
            if (number == 5) target = nav5;
            if (number == 6) target = nav6;
            if (number == 7) target = nav7;
            if (number == 8) target = nav8;
            if (number == 9) target = nav9;
            if (number == 10) target = nav10;
            if (number == 11) target = nav11;
            if (number == 12) target = nav12;
            if (number == 13) target = nav13;
            if (number == 14) target = nav14;

        }
    }

    /// <summary>
    /// Waits 8 seconds and then only logs; it changes no state.
    /// </summary>
    public IEnumerator afterFollow()
    {

        yield return  new WaitForSeconds(8);

        

        print("Now Move On!!");

    }
}
