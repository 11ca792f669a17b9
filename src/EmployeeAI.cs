/*
 * Runs one tavern worker on each physics step. The worker first handles leaving and morale, then
 * either idles or advances its current job. While idle it polls the shared JobQueue every two to
 * three seconds and wanders between random points. While busy it reads and writes the progress
 * flags (phase01 to phase03Done), stop points and objects stored on the job's JobStone, so the
 * job's progress lives on the job object and not on the worker. Each job moves from jobQueue or
 * priorityQueue to midstQueue, and then either to completedQueue through SetComplete or back to
 * priorityQueue through Delegate, which clears its flags so the next worker starts it from the
 * beginning.
 */
using UnityEngine;
using System;

public class EmployeeAI : MonoBehaviour
{
    //worker
    public string nameStr;
    public int pos;
    public int age;
    /// <summary>
    /// Morale turns this into the agent speed as 0.3 + speed/100 * 0.7. For example, speed 50 gives
    /// 0.65 and speed 100 gives 1.0.
    /// </summary>
    public int speed;  //affects movement speed, min 0.3
    /// <summary>
    /// Morale only starts to fall once tiredness rises above this value, so a higher energy lets
    /// the worker stay on jobs longer before it makes a wage demand.
    /// </summary>
    public int energy; //as working hour gets longer and longer, morale gets lower
    public int research;
    public int cooking;
    public int hiringFee; // hiring fee
    public int wageFee; // wage per day
    /// <summary>
    /// Chooses which half of FixedUpdate runs. SeekJob sets it, and SetComplete and Delegate clear
    /// it.
    /// </summary>
    public bool haveJob;

    /// <summary>
    /// Holds the target that Navigate hands to Movement on each step. Depending on the job step, it
    /// can be a client, a mug, a barrel or oven offset, a basin offset, a floor object or a broom's
    /// pickup marker.
    /// </summary>
    public GameObject destinationSeat; //where the seat is
    /// <summary>
    /// Carries the JobStone that stores all progress for the job. Every accessor below reads
    /// through it, so they may only be called while haveJob is true.
    /// </summary>
    public GameObject currentJob;// the job script currently working on
    private JobQueue jobQueue;
    /// <summary>
    /// Used as the stopping distance at barrel, oven and basin offsets, and for the client's agent
    /// in the seating job. The arrival checks at those places require the worker to come within
    /// 0.2, so this value needs to be smaller than that.
    /// </summary>
    public float precisionDist;
    public float farDist = 4.5f;   //approaching a client
    public float followingDist = 2.5f;   //following a client to the seat
    public float normalDist = 1f;    // used to determine when to perform ani

    //reference
    public Transform rightHand;
    public Transform leftHand;
    public Transform head;
    /// <summary>
    /// These local offsets are applied after a mug or pie is parented to a hand. They are reused
    /// unchanged when the item is moved into a client's hand.
    /// </summary>
    public Vector3 mugPos;
    public Vector3 mugRot;
    public Vector3 piePos;
    public Vector3 pieRot;


    /// <summary>
    /// Holds the seconds spent in the current job step. Most steps move on once it passes 2. Some
    /// steps add Time.deltaTime and others Time.fixedDeltaTime, but inside FixedUpdate Unity
    /// returns the fixed step for both, so the two are the same.
    /// </summary>
    private float aniCounter;
    /// <summary>
    /// This is the 0..1 blend factor used in the seating job to slow the worker from burstSpeed
    /// down to normalSpeed.
    /// </summary>
    private float t;

    //audioSource
    public AudioClip liquidFill; //fetching drink

    //prefabs
    public Transform mugHand;
    public GameObject pie;

    //private
    private float actionCounter = 2f;
    private float defaultActionCounter = 2f;
    private float burstSpeed = 2f;
    private float normalSpeed = 1f;
    /// <summary>
    /// Counts the normal-queue jobs taken in a row. Once it reaches priorityQueCounterMax (3),
    /// SeekJob turns to the priority queue, and the count only drops back to 0 when that queue is
    /// found empty.
    /// </summary>
    private int priorityQueCounter;
    private int priorityQueCounterMax = 3;

    /// <summary>
    /// Rises by one per second while the worker has a job and falls by one per second while idle,
    /// kept within 0..100.
    /// </summary>
    public float tiredness = 0; // tiredness gets higher, morale gets lower first
    /// <summary>
    /// Stays false while a wage demand is open. SeekJob does nothing in that state, so a worker
    /// with a pending demand takes no new jobs.
    /// </summary>
    public bool noDemand = true;
    public float morale = 100; //if energy can't keep up with tiredness, morale gets lower

    private float currentSpeed;
    /// <summary>
    /// Stops Morale from raising a second demand until AcceptDemand resets it.
    /// </summary>
    private bool wageMessageSent = false;
    private MessageMaster messageMaster;

    /// <summary>
    /// Serves both as the radius of a wander point and as the number of seconds between wander
    /// targets, since randomCounter is compared against it.
    /// </summary>
    private float randomRadius = 20f;

    //random movement
    private float randomCounter;
    private float pointDistance;
    private Vector3 randomPoint;
    /// <summary>
    /// A single empty GameObject that is created once and then moved around. It acts as the
    /// Movement target for both wandering and StepAway.
    /// </summary>
    private GameObject lastRandom;

    //set once the second animation has been played
    private bool aniBool;
    /// <summary>
    /// Holds the idle thoughts, one of which is picked at random each time a wander target is set.
    /// It needs at least one entry, because the drawn index is used directly.
    /// </summary>
    public string[] gotNothing;

    /// <summary>
    /// Chosen by ExitNow and followed on every step by ExitShop.
    /// </summary>
    private Transform entranceTransform;
    /// <summary>
    /// Once true, Morale stops updating and ExitShop takes over the movement.
    /// </summary>
    public bool isLeaving;

    //textMesh
    public GameObject textMeshObj;

    void Awake()
    {
        // Caches the queue component on the GameMaster-tagged object. SeekJob looks it up again if
        // this reference is null.
        jobQueue = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<JobQueue>();
    }

    /// <summary>
    /// Runs ExitShop and Morale before any job logic. Speed values that job steps set later in the
    /// same step therefore override Morale's speed for that step.
    /// </summary>
    void FixedUpdate()
    {
        ExitShop();
        Morale();

        //seek for job if there's none
        if (!haveJob)
        {

            // Starts the 2 to 3 second wait before the next attempt to pull a job. Any job taken
            // in the same step runs at once, because the haveJob block below is a separate if.
            actionCounter -= Time.deltaTime;
            if (actionCounter < 0)
            {
                // The integer overload of Random.Range(0, 2) returns 0 or 1, so the next poll
                // comes after 2 or 3 seconds.
                actionCounter = defaultActionCounter + UnityEngine.Random.Range(0, 2);
                SeekJob();
            }

            // Called on every idle step. The method keeps its own 20-second timer for picking a
            // new point.
            NavigateToRandomPoints();
        }

        //reference the job
        if (haveJob)
        {
            #region Assist CLient to Seat
            // The else-if chain picks a branch by JobStone.type. When object01 is null, no branch
            // matches and the worker holds the job without acting on it during that step.
            if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.seatClient && object01() != null)
            {
                //phase 01 move to object01 and look at the object // just move
                if (phase01() == false)
                {

                    // First step of seating: head for the client at burst speed and stop 4.5 away.
                    // Resetting t starts the slowdown blend, and the return skips Navigate, so
                    // Movement gets its target on the next step.
                    ResetAnicounter();
                    destinationSeat = object01();
                    SetPhase01();
                    SetStopping(farDist);
                    SetSpeed(burstSpeed);
                    SetLook(object01());
                    t = 0;
                    return;
                }

                //phase 01, slow down while approaching and turn towards the client
                if (phase01() == true && phase01Done() == false)
                {
                    // t is clamped to one second, so the speed eases from 2 to 1. For example,
                    // after 0.5 s the speed is Lerp(2, 1, 0.5) = 1.5.
                    t += Time.deltaTime;
                    t = Mathf.Clamp(t, 0.0f, 1.0f);
                    SetSpeed(Mathf.Lerp(burstSpeed, normalSpeed, t));

                    // The worker stops at farDist 4.5, which falls inside this 5-unit check. After
                    // 2 s of turning toward the client, the approach counts as done and the speed
                    // is set to normal.
                    if (Vector3.Distance(object01().transform.position, subject().transform.position) < 5)
                    {
                        aniCounter += Time.deltaTime;
                        RotateWorkerTowardsObj(40);
                        if (aniCounter > 2)
                        {
                            SetPhase01Done();
                            ResetAnicounter();
                            t = 1;
                            SetSpeed(normalSpeed);
                        }
                    }

                }

                #region Search for chaircontroller
                //phase 02, search for a free chair
                if (phase02() == false && phase01Done() == true)
                {
                    // Takes the first chair that is ready, not taken and not reserved, and marks
                    // it reserved so that other workers skip it. The client is then sent to the
                    // chair's offset while the worker follows 2.5 behind and the client's agent
                    // stops at precisionDist.
                    GameObject[] chairs = GameObject.FindGameObjectsWithTag("Chair");
                    foreach (GameObject chair in chairs)
                    {
                        if (chair.GetComponent<ChairController>().ready == true &&
                            (chair.GetComponent<ChairController>().taken == false &&
                            chair.GetComponent<ChairController>().reserved == false))
                        {

                            chair.GetComponent<ChairController>().reserved = true;

                            destinationSeat = object01();
                            SetPhase02();

                            object01().GetComponent<ClientAI>().destinationSeat = chair.GetComponent<ItemController>().offSet.gameObject;

                            SetStopping(followingDist);
                            SetObj01Stopping(precisionDist);

                            ResetAnicounter();
                            return;
                        }
                    }
                    // Reached only when every chair fails the check. The job goes back to the
                    // priority queue with its flags cleared, so a later worker repeats the chair
                    // search.
                    Delegate();
                }
                #endregion

                //phase 02
                if (phase02() == true && phase02Done() == false)
                {
                    //until having assisted object to destination seat
                    if (Vector3.Distance(object01().transform.position, object01().GetComponent<ClientAI>().destinationSeat.transform.position) < 1f)
                    {
                        #region stepping away
                        // Once the client is within 1 unit of its seat offset, it is seated. Agent
                        // rotation is switched off so that the finishing step's manual turn is not
                        // overridden, and the worker moves to a nearby point.
                        object01().GetComponent<ClientAI>().seated = true;
                        object01().GetComponent<ClientAI>().SitNowAt(object01().GetComponent<ClientAI>().destinationSeat);
                        SetPhase02Done();
                        this.GetComponent<NavMeshAgent>().updateRotation = false;
                        StepAway();
                        return;
                        #endregion
                    }

                }

                //finishing
                if (phase02Done() == true)
                {
                    // For 2 s the worker turns back toward the seated client. Then agent rotation
                    // is restored and the job completes.
                    aniCounter += Time.deltaTime;
                    RotateWorkerTowardsObj(40);
                    if (aniCounter > 2)
                    {
                        this.GetComponent<NavMeshAgent>().updateRotation = true;
                        SetPhase02Done();
                        SetComplete();
                    }
                    // Returning keeps Navigate from sending the worker back to the client while it
                    // steps away.
                    return;
                }

                // Runs on every step that does not return, re-targeting the client as it moves.
                Navigate();
            }
            #endregion

            #region Fetching Drink
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.fetchDrink && object01() != null)
            {
                //phase 01, find mug, taken = true
                if (phase01() == false)
                {
                    //search for a free mug
                    GameObject[] mugs = GameObject.FindGameObjectsWithTag("Mug");
                    // Claims the first mug that is ready and not yet taken by setting taken. If no
                    // mug qualifies, the job is handed back.
                    foreach (GameObject mug in mugs)
                    {
                        if (mug.GetComponent<MugController>().ready == true && mug.GetComponent<MugController>().taken == false)
                        {
                            SetPitStop01(mug);
                            destinationSeat = pitStop01();
                            mug.GetComponent<MugController>().taken = true;
                            currentJob.GetComponent<JobStone>().phase01 = true;
                            SetStopping(normalDist);
                            SetPhase01();
                            ResetAnicounter();

                            SetLook(pitStop01());
                            
                            return;
                        }
                    }
                    Delegate();
                }

                //phase 01 done, get the mug
                if (phase01() == true && phase01Done() == false)
                {
                    //trigger
                    if (Vector3.Distance(subject().transform.position, pitStop01().transform.position) <= 3f)
                    {
                        // The Grab trigger fires only on the first step in range, while the
                        // counter is still 0. This check uses 3 units, while the agent stops at
                        // normalDist 1.
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.fixedDeltaTime;
                        if (aniCounter > 2) //2 = ani wait
                        {
                            SetPhase01Done();
                            // Parenting the mug to the left hand makes it follow the hand's
                            // animation. The local pose is then set from mugPos and mugRot.
                            pitStop01().transform.parent = leftHand;
                            pitStop01().transform.localPosition = mugPos;
                            pitStop01().transform.localEulerAngles = mugRot;
                            return;
                        }
                    }
                }

                //phase 02, find the barrel
                if (phase02() == false && phase01Done() == true)
                {
                    // Finds the first opened barrel with actuallyRemaining above 0 and reserves
                    // one pour by decrementing it now. remaining is only lowered once the pour
                    // happens. For example, a barrel at actuallyRemaining 1 is claimed by the
                    // first worker and skipped by the next one.
                    GameObject[] barrels = GameObject.FindGameObjectsWithTag("Barrel");
                    foreach (GameObject barrel in barrels)
                    {
                        if (barrel.GetComponent<BarrelController>().opened == true && barrel.GetComponent<BarrelController>().actuallyRemaining > 0)
                        {
                            SetPitStop02(barrel);
                            destinationSeat = pitStop02().GetComponent<BarrelController>().offset;
                            SetPhase02();

                            barrel.GetComponent<BarrelController>().actuallyRemaining--;

                            SetStopping(precisionDist);
                            ResetAnicounter();
                            return;
                        }
                    }
                    // The empty mug goes back to its rack before the job is handed back.
                    pitStop01().transform.parent = pitStop01().GetComponent<MugController>().motherObj.transform;
                    pitStop01().GetComponent<MugController>().motherObj.GetComponent<MugPackController>().PutMugBack(pitStop01());
                    Delegate();
                }

                //phase 02 done, fill up the mug
                if (phase02() == true && phase02Done() == false)
                {
                    // At the barrel offset, the first 2 s end with the pour and a counter reset.
                    // The next 2 s see filled == true and finish the phase, so filling takes about
                    // 4 s. The return keeps Navigate from moving the worker off the barrel during
                    // this time.
                    if (Vector3.Distance(subject().transform.position, pitStop02().GetComponent<BarrelController>().offset.transform.position) < 0.2f)
                    {
                        aniCounter += Time.deltaTime;
                        RotateWorkerTowardsPit02(40);
                        if (aniCounter > 2)
                        {
                            if (pitStop01().GetComponent<MugController>().filled == false)
                            {
                                GetComponent<Animator>().SetTrigger("BarrelGet");
                                GetComponent<IKCtrl>().SetIK(true);
                                // Uses the AudioSource attached to this worker to play the fill
                                // sound.
                                audio.clip = liquidFill;
                                audio.Play();
                                ResetAnicounter();
                                //fill up the mug
                                pitStop01().GetComponent<MugController>().filled = true;
                                pitStop01().GetComponent<MugController>().beerFoam.SetActive(true);
                                pitStop01().GetComponent<MugController>().quality = 1;
                                pitStop02().GetComponent<BarrelController>().remaining--;
                            }
                            else if (pitStop01().GetComponent<MugController>().filled == true)
                            {
                                SetPhase02Done();
                            }
                        }
                        return;
                    }

                }

                //phase 03, talk to client n give
                if (phase03() == false && phase02Done() == true)
                {
                    // Points the worker back to the client. The return defers the give step to the
                    // next FixedUpdate.
                    SetPhase03();
                    destinationSeat = object01();
                    SetStopping(normalDist);
                    ResetAnicounter();
                    return;
                }

                //phase 03, give
                if (phase03() == true && phase03Done() == false)
                {
                    // After 2 s within 2.5 of the client, the give animation plays and another 2 s
                    // wait begins in the next block.
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) < 2.5f)
                    {

                        aniCounter += Time.fixedDeltaTime;
                        if (aniCounter > 2)//2 = ani wait
                        {
                            //Give ani
                            GetComponent<Animator>().SetTrigger("Grab");
                            SetPhase03Done();

                            ResetAnicounter();
                            return;
                        }
                    }
                }

                if (complete() == false && phase03Done() == true)
                {
                    // After that second wait, the mug is moved into the client's hand, the client
                    // starts drinking and the job completes. The return also stops Navigate during
                    // the wait.
                    aniCounter += Time.fixedDeltaTime;
                    if (aniCounter > 2)
                    {
                        //put mug onhand
                        PutMugOnHand(object01(), pitStop01());
                        GetComponent<IKCtrl>().SetIK(false);
                        object01().GetComponent<ClientAI>().StartDrinking(pitStop01());
                        SetComplete();
                        ResetAnicounter();
                    }
                    return;
                }

                //move the worker!!
                Navigate();
            }
            #endregion

            #region Turn on LightSwitch
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.turnLightOn && object01() != null)
            {
                //phase 01 move to the switch
                if (phase01() == false)
                {
                    // Targets the switch object and stops 1 away. The actual pull waits for a
                    // later step.
                    destinationSeat = object01();
                    SetStopping(normalDist);
                    SetPhase01();
                    return;
                }

                //phase 01 done, pull switch
                
                if (phase01() == true && phase01Done() == false)
                {
                    // After 2 s within 2 units, the lever animation plays. The lights change after
                    // another 2 s of turning toward the switch, so about 4 s are spent at the
                    // switch in total.
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) < 2f)
                    {
                        aniCounter += Time.deltaTime;
                        if (aniCounter > 2)
                        {
                            GetComponent<Animator>().SetTrigger("Lever");
                            SetPhase01Done();
                            ResetAnicounter();
                        }
                    }
                }

                //switch pulled, turn the lights on
                if (phase01Done() == true && complete() == false)
                {
                    aniCounter += Time.deltaTime;
                    RotateWorkerTowardsObj(40);
                    if (aniCounter > 2)
                    {
                        // Switches the lights through the switch's LightController and then frees
                        // the worker. The return skips Navigate for this final step.
                        object01().GetComponent<LightController>().TurnOnLights();
                        
                            SetComplete();
                            ResetAnicounter();
                            return;
                        
                    }
                }

                Navigate();

            }
            #endregion

            #region Turn off LightSwitch
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.turnLightOff && object01() != null)
            {
                //phase 01 move to the switch
                if (phase01() == false)
                {
                    // Mirrors the light-on job. Here the counter is reset before the worker walks
                    // off, so the 2 s wait at the switch starts from zero.
                    ResetAnicounter();

                    destinationSeat = object01();
                    SetStopping(normalDist);
                    SetPhase01();
                    return;
                }

                //phase 01 done, pull switch                
                if (phase01() == true && phase01Done() == false)
                {
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) < 2f)
                    {
                        aniCounter += Time.deltaTime;
                        if (aniCounter > 2)
                        {
                            GetComponent<Animator>().SetTrigger("Lever");
                            SetPhase01Done();
                            ResetAnicounter();
                        }
                    }
                }

                //switch pulled, turn the lights off
                if (phase01Done() == true && complete() == false)
                {

                    aniCounter += Time.deltaTime;
                    RotateWorkerTowardsObj(40);
                    if (aniCounter > 2)
                    {

                        // Ends the job in the same way as TurnOnLights. Only the LightController
                        // call differs.
                        object01().GetComponent<LightController>().TurnOffLights();
                        SetComplete();
                        ResetAnicounter();
                        return;

                    }
                }

                Navigate();

            }
            #endregion

            #region Clean Floor
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.cleanFloor && object01() != null)
            {
                //phase 01 pick up broom!
                if (phase01() == false)
                {
                    // Uses the first broom whose taken flag is false. The job is handed back when
                    // no broom qualifies.
                    GameObject[] brooms = GameObject.FindGameObjectsWithTag("Broom");
                    foreach (GameObject broom in brooms)
                    {
                        if (broom.GetComponent<BroomController>().taken == false)
                        {
                            SetPitStop01(broom);
                            destinationSeat = pitStop01();
                            SetPhase01();

                            SetStopping(normalDist);
                            ResetAnicounter();
                            return;
                        }
                    }
                    Delegate();

                }

                //phase 01 done, broom in hand
                if (phase01() == true && phase01Done() == false)
                {
                    // After 2 s within 2 units of the broom, its position is recorded as the place
                    // to return it to.
                    if (Vector3.Distance(subject().transform.position, pitStop01().transform.position) < 2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.deltaTime;
                        if (aniCounter > 2) //2 = ani wait
                        {
                            // An empty GameObject records where the broom was picked up, so the
                            // return step in phase 03 has a target. Each broom makes one and reuses
                            // it for later cleaning jobs.
                            if (pitStop01().GetComponent<BroomController>().pickedUpPositionObj == null)
                            {
                                pitStop01().GetComponent<BroomController>().pickedUpPositionObj = new GameObject();
                            }
                            pitStop01().GetComponent<BroomController>().pickedUpPositionObj.transform.position = pitStop01().transform.position;
                            SetPhase01Done();
                            ResetAnicounter();
                            return;
                        }
                    }
                }

                //phase 02, to floor, clean floor
                if (phase01Done() == true && phase02() == false)
                {
                    // Sends the worker to the floor object. The return starts the move on the next
                    // step.
                    ResetAnicounter();
                    destinationSeat = object01();

                    SetStopping(normalDist);
                    SetPhase02();
                    return;

                }
                //phase 02 done, arrived cleaned floor

                if (phase02() == true && phase02Done() == false)//if distance is close, play animation, hide object
                {
                    // After 2 s of cleaning, the floor object is hidden by turning off its
                    // renderer. The object stays in the scene.
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) < 2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Clean");

                        }
                        aniCounter += Time.deltaTime;
                        if (aniCounter > 2)
                        {
                            SetPhase02Done();
                            object01().renderer.enabled = false;
                        }
                    }
                }

                //phase 03 back to place broom!
                if (phase03() == false && phase02Done() == true)
                {
                    // Points the worker at the broom's recorded pickup marker.
                    ResetAnicounter();
                    destinationSeat = pitStop01().GetComponent<BroomController>().pickedUpPositionObj;
                    SetStopping(normalDist);
                    SetPhase03();
                    return;

                }
                //phase 03 done, broom back

                if (phase03() == true && phase03Done() == false)
                {
                    // After 2 s at the pickup spot the broom counts as returned. The counter keeps
                    // running until the next block resets it.
                    if (Vector3.Distance(subject().transform.position, pitStop01().GetComponent<BroomController>().pickedUpPositionObj.transform.position) < 2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.deltaTime;
                        if (aniCounter > 2) //2 = ani wait
                        {
                            SetPhase03Done();

                        }
                    }
                }

                //then process complete
                if (phase03Done() == true && complete() == false)
                {
                    // Completion has no wait of its own and happens on the same step that
                    // phase03Done is reached.
                    SetComplete();
                    ResetAnicounter();
                }

                Navigate();

            }
            #endregion

            #region Cook Food
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.cookFood && object01() != null)
            {
                //phase 01 find a pumpkin
                if (phase01() == false)
                {
                    //search for a pumpkin
                    GameObject[] foods = GameObject.FindGameObjectsWithTag("Pumpkin");
                    foreach (GameObject pumpkin in foods)
                    {
                        // Reserves one pie from the first pumpkin with actuallyRemaining above 0.
                        // Its remaining count is only lowered once the pie is actually spawned.
                        if (pumpkin.GetComponent<PumpkinController>().actuallyRemaining > 0)
                        {
                            SetPitStop01(pumpkin);
                            pitStop01().GetComponent<PumpkinController>().actuallyRemaining--;

                            destinationSeat = pitStop01();
                            currentJob.GetComponent<JobStone>().phase01 = true;
                            SetStopping(normalDist);
                            SetPhase01();
                            ResetAnicounter();

                            SetLook(pitStop01());
                           
                            return;
                        }
                    }
                    Delegate();
                }

                //phase 01 done, spawn pie and take it
                if (phase01() == true && phase01Done() == false)
                {
                    if (Vector3.Distance(subject().transform.position, pitStop01().transform.position) <= 2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.deltaTime;

                        RotateWorkerTowardsPit01(40);

                        if (aniCounter > 2) //2 = ani wait
                        {

                            SetPhase01Done();
                            //instantiate the pie
                            GameObject pieObj = (GameObject)Instantiate(pie, pitStop01().transform.position, pitStop01().transform.rotation);
                            pitStop01().GetComponent<PumpkinController>().remaining--;
                            currentJob.GetComponent<JobStone>().object02 = pieObj;
                            GetComponent<IKCtrl>().SetIK(true);
                            object02().collider.isTrigger = true;
                            object02().rigidbody.isKinematic = true;

                            object02().transform.parent = leftHand;
                            object02().transform.localPosition = piePos;
                            object02().transform.localEulerAngles = pieRot;
                            return;

                        }

                    }
                }

                //phase 02, find the oven
                if (phase02() == false && phase01Done() == true)
                {
                    GameObject[] ovens = GameObject.FindGameObjectsWithTag("Oven");
                    foreach (GameObject oven in ovens)
                    {
                        // The oven is picked on baking == false and reserved == false, then reserved
                        // is set until the pie is taken out.
                        if (oven.GetComponent<OvenController>().baking == false && oven.GetComponent<OvenController>().reserved == false)
                        {
                            SetPitStop02(oven);
                            destinationSeat = pitStop02().GetComponent<OvenController>().offset;
                            pitStop02().GetComponent<OvenController>().reserved = true;

                            SetPhase02();

                            SetStopping(precisionDist);
                            ResetAnicounter();
                            return;
                        }
                    }
                    // The pie is dropped and its pumpkin given back before the job is handed back.
                    GetComponent<IKCtrl>().SetIK(false);
                    Destroy(object02());
                    // Restores both pumpkin counts lowered earlier, one by the reservation and one
                    // at spawn. For example, 3/3 went to 2/2 and is now back to 3/3.
                    pitStop01().GetComponent<PumpkinController>().remaining++;
                    pitStop01().GetComponent<PumpkinController>().actuallyRemaining++;
                    Delegate();
                }

                //phase 02 done, put the pie in the oven, stay for sometime, then pick it up
                if (phase02() == true && phase02Done() == false)
                {
                    // The oven timeline keeps one running counter. At 0 s the GrabLow animation
                    // plays, after 2 s the pie is placed at pieSpot, after 8 s a second GrabLow
                    // plays once (guarded by aniBool), and after 10 s, once the oven reports
                    // dropToOven, the pie goes back to the hand. The return keeps the worker at
                    // the oven throughout.
                    if (Vector3.Distance(subject().transform.position, pitStop02().GetComponent<OvenController>().offset.transform.position) < 0.2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("GrabLow");
                        }

                        aniCounter += Time.deltaTime;
                        RotateWorkerTowardsPit02(40);
                        if (aniCounter > 2) //first 2 seconds
                        {
                            if (pitStop02().GetComponent<OvenController>().dropToOven == false)
                            {
                                //put the pie in the oven
                                GetComponent<IKCtrl>().SetIK(false);
                                object02().transform.parent = pitStop02().transform;
                                object02().transform.position = pitStop02().GetComponent<OvenController>().pieSpot.transform.position;

                                // The later checks depend on this oven's dropToOven flag. While it
                                // stays false, the block above runs again on every step past 2 s.
                                pitStop02().GetComponent<OvenController>().DroppedToOven();
                                return;
                            }
                            if (aniCounter > 8 && aniBool == false)
                            {//wait for next 8 second before picking up the pie
                                aniBool = true;
                                GetComponent<Animator>().SetTrigger("GrabLow");
                                return;
                            }
                            if (aniCounter > 10 && pitStop02().GetComponent<OvenController>().dropToOven == true)
                            {
                                GetComponent<IKCtrl>().SetIK(true);
                                object02().collider.isTrigger = true;
                                object02().rigidbody.isKinematic = true;
                                object02().transform.parent = leftHand;
                                object02().transform.localPosition = piePos;
                                object02().transform.localEulerAngles = pieRot;

                                // Frees the oven through its controller. After this, ClearAllPhase
                                // no longer releases its reservation, because phase02Done is now
                                // true.
                                pitStop02().GetComponent<OvenController>().PickedUpFromOven();
                                SetPhase02Done();
                            }
                        }
                        return;
                    }
                }



                //phase 03, talk to client n give
                if (phase03() == false && phase02Done() == true)
                {
                    // There is no return here, so the give check below runs in the same step.
                    destinationSeat = object01();
                    SetPhase03();
                    SetStopping(normalDist);
                    ResetAnicounter();
                }

                if (phase03() == true && phase03Done() == false)
                {
                    // After 2 s within 2.5 of the client, the worker's IK is turned off and the
                    // client's is turned on. The pie is then reparented to the client's leftHand
                    // using the same local pose.
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) < 2.5f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.fixedDeltaTime;
                        if (aniCounter > 2)//2 = ani wait
                        {
                            //Give ani
                            GetComponent<IKCtrl>().SetIK(false);
                            object01().GetComponent<IKCtrl>().SetIK(true);

                            //food to client

                            object02().collider.isTrigger = true;
                            object02().rigidbody.isKinematic = true;

                            object02().transform.parent = object01().GetComponent<ClientAI>().leftHand;
                            object02().transform.localPosition = piePos;
                            object02().transform.localEulerAngles = pieRot;

                            SetPhase03Done();


                            ResetAnicounter();
                            return;
                        }
                    }
                }

                if (complete() == false && phase03Done() == true)
                {

                    // After 2 more seconds the client starts eating the pie and the job completes.
                    // The return stops Navigate during the wait.
                    aniCounter += Time.fixedDeltaTime;
                    if (aniCounter > 2)
                    {

                        //client starts eating
                        object01().GetComponent<ClientAI>().StartEating(object02());

                        SetComplete();
                        ResetAnicounter();
                    }
                    return;

                }

                Navigate();

            }
            #endregion

            #region Wash Mug
            else if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.washMug && object01() != null)
            {
                //phase01 pick up mug
                if (phase01() == false)
                {
                    // In this job object01 is the dirty mug itself, so the worker walks straight
                    // to it.
                    destinationSeat = object01();
                    SetStopping(normalDist);
                    SetPhase01();
                    ResetAnicounter();
                    return;

                }

                if (phase01() == true && phase01Done() == false)
                {
                    // After 2 s within 2 units while turning toward the mug, the mug is set as a
                    // trigger, made kinematic and held in the left hand.
                    if (Vector3.Distance(subject().transform.position, object01().transform.position) <= 2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.deltaTime;

                        RotateWorkerTowardsObj(40);

                        if (aniCounter > 2) //2 = ani wait
                        {


                            SetPhase01Done();

                            object01().collider.isTrigger = true;
                            object01().rigidbody.isKinematic = true;

                            object01().transform.parent = leftHand;
                            object01().transform.localPosition = mugPos;
                            object01().transform.localEulerAngles = mugRot;
                            return;

                        }

                    }
                }

                //phase02 find the basin
                if (phase02() == false && phase01Done() == true)
                {
                    // The loop returns on its first pass, so the first basin found is always used
                    // and no basin state is checked. Delegate only runs when no basin exists. From
                    // here on, pitStop01 refers to the basin.
                    GameObject[] basins = GameObject.FindGameObjectsWithTag("Basin");
                    foreach (GameObject basin in basins)
                    {
                        SetPitStop01(basin);
                        destinationSeat = pitStop01().GetComponent<ItemController>().offSet.gameObject;

                        SetPhase02();

                        SetStopping(precisionDist);
                        ResetAnicounter();
                        return;
                    }
                    Delegate();

                }
                //other is done, wash the mug
                if (phase02() == true && phase02Done() == false)
                {
                    // The worker must come within 0.2 of the basin offset. Washing lasts until the
                    // counter passes 8 s, then a second GrabLow plays and the phase ends. aniBool
                    // ensures this happens once.
                    if (Vector3.Distance(subject().transform.position, pitStop01().GetComponent<ItemController>().offSet.transform.position) < 0.2f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("GrabLow");
                        }

                        aniCounter += Time.deltaTime;
                        RotateWorkerTowardsPit01(40);
                        if (aniCounter > 8 && aniBool == false)
                        {//wash for 8 seconds before picking up the mug
                            aniBool = true;
                            GetComponent<Animator>().SetTrigger("GrabLow");
                            SetPhase02Done();
                        }
                        return;

                    }
                }


                //phase 03 put back the mug onto the rack
                if (phase03() == false && phase02Done() == true)
                {
                    // The mug's motherObj is its rack. There is no return, so the arrival check
                    // below runs in the same step.
                    destinationSeat = object01().GetComponent<MugController>().motherObj;
                    SetPhase03();
                    SetStopping(normalDist);
                    ResetAnicounter();
                }
                if (phase03() == true && phase03Done() == false)
                {
                    // After 2 s within 2.5 of the rack, the mug is reparented to the rack and
                    // handed to PutMugBack.
                    if (Vector3.Distance(subject().transform.position, object01().GetComponent<MugController>().motherObj.transform.position) < 2.5f)
                    {
                        if (aniCounter == 0)
                        {
                            GetComponent<Animator>().SetTrigger("Grab");

                        }
                        aniCounter += Time.fixedDeltaTime;
                        if (aniCounter > 2)//2 = ani wait
                        {
                            object01().collider.isTrigger = true;
                            object01().rigidbody.isKinematic = true;

                            object01().transform.parent = object01().GetComponent<MugController>().motherObj.transform;

                            object01().GetComponent<MugController>().motherObj.GetComponent<MugPackController>().PutMugBack(object01());
                            SetPhase03Done();


                            ResetAnicounter();
                            return;
                        }
                    }
                }

                if (complete() == false && phase03Done() == true)
                {

                    // A last 2 s pause passes before the worker is freed. The return keeps
                    // Navigate from running during it.
                    aniCounter += Time.fixedDeltaTime;
                    if (aniCounter > 2)
                    {

                        SetComplete();
                        ResetAnicounter();

                    }
                    return;

                }

                Navigate();

            }
            #endregion
        }








    }


    /// <summary>
    /// Takes at most one job per call and only while no wage demand is open. A taken job moves to
    /// midstQueue and records this worker as its subject.
    /// </summary>
    void SeekJob()
    {
        if (noDemand == true)
        {
            if (jobQueue == null)
            {
                jobQueue = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<JobQueue>();
            }

            // With both queues full, the worker takes normal jobs at counts 0, 1 and 2. Once the
            // count reaches 3 it takes priority jobs, one per call, until that queue is empty. The
            // call that finds it empty only resets the count, so normal jobs resume on the
            // following poll.
            if (jobQueue.jobQueue.Count > 0 && priorityQueCounter < priorityQueCounterMax)
            {
                priorityQueCounter++;
                currentJob = jobQueue.jobQueue[0];
                haveJob = true;
                jobQueue.jobQueue.Remove(currentJob);
                jobQueue.midstQueue.Add(currentJob);
                currentJob.GetComponent<JobStone>().subject = this.gameObject;
            }
            else if (priorityQueCounter >= priorityQueCounterMax || jobQueue.jobQueue.Count == 0)
            {
                if (jobQueue.priorityQueue.Count == 0) //no priortyQUe
                {
                    priorityQueCounter = 0;
                }
                else if (jobQueue.priorityQueue.Count > 0)  // priortyqueue
                {
                    currentJob = jobQueue.priorityQueue[0];
                    haveJob = true;
                    jobQueue.priorityQueue.Remove(currentJob);
                    jobQueue.midstQueue.Add(currentJob);
                    currentJob.GetComponent<JobStone>().subject = this.gameObject;
                }
            }

        }
    }

    /// <summary>
    /// Skipped while the worker is leaving, so the exit speed set by ExitShop is not replaced.
    /// </summary>
    void Morale()
    {
        if (isLeaving == false)
        {
            //speed relating to movement speed
            currentSpeed = (0.3f + ((float)speed / 100) * 0.7f);
            // Writes the speed on every step. Job steps that call SetSpeed run after this within
            // FixedUpdate, so their value overrides this one for that step.
            this.GetComponent<NavMeshAgent>().speed = currentSpeed;
            //tiredness
            if (haveJob == true)
            {
                tiredness += Time.deltaTime;  //more tired everytime doing the job
            }

            if (haveJob == false)
            {
                tiredness -= Time.deltaTime;  //recover when idle

            }
            tiredness = Mathf.Clamp(tiredness, 0, 100);

            //energy, == phisychal strength. gets lower when tiredness > energy
            if (tiredness > energy)
            {
                morale -= Time.deltaTime;
                morale = Mathf.Clamp(morale, 0, 100);
            }

            //worker demands when when morale gets to low
            if (morale < 30)
            {
                if (noDemand == true && wageMessageSent == false)
                {
                    MakeDemand();
                    wageMessageSent = true;
                    noDemand = false;
                }
            }
        }


    }

    public void MakeDemand()
    {
        // Also set here because the method is public and may be called from outside Morale.
        noDemand = false;

        if (messageMaster == null)
        {
            messageMaster = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<MessageMaster>();
        }
        // The integer overload of Random.Range(15, 45) returns 15 to 44. For example, a wage of
        // 100 becomes a demand between 115 and 144.
        int newWage = wageFee + UnityEngine.Random.Range(15, 45);

        messageMaster.AddBlueMessageWage(this.gameObject, nameStr, wageFee, newWage);
    }

    public void AcceptDemand(int newWage)
    {
        // Accepting clears the demand, resets tiredness and raises morale by 70. Morale is not
        // clamped here, so it can go above 100 until the next drop clamps it back.
        noDemand = true;
        wageFee = newWage;
        tiredness = 0;
        morale += 70;
        wageMessageSent = false;
    }

    public void DeclineDemand()
    {
        // Declining makes the worker leave the shop, handing back any job it holds.
        ExitNow();
    }

    void Navigate()
    {
        // Requires destinationSeat to be set. Every job path assigns it before its first Navigate
        // call.
        this.GetComponent<Movement>().SetTarget(destinationSeat.transform);
    }

    void SetLook(GameObject target)
    {
        // Only Client and Mug targets set a look-at; any other tag leaves the current look-at
        // unchanged.
        if (target.tag == "Client") //set to head, while set away as accordingly
        {
            this.GetComponent<Animator>().SetLookAtPosition(target.GetComponent<ClientAI>().head.position);
            this.GetComponent<Animator>().SetLookAtWeight(1);
        }
        else if (target.tag == "Mug")
        {
            this.GetComponent<Animator>().SetLookAtPosition(target.transform.position);
            this.GetComponent<Animator>().SetLookAtWeight(1);
        }


    }


    void NavigateToRandomPoints()
    {
        // randomCounter reaches 20 roughly every 20 s of idle time, and only then is a new wander
        // point chosen.
        randomCounter += Time.fixedDeltaTime;
        if (randomCounter > randomRadius)
        {
            //create a random point
            Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * randomRadius;
            randomDirection += this.transform.position;
            NavMeshHit hit;
            NavMesh.SamplePosition(randomDirection, out hit, randomRadius - 5, 1);

            if (lastRandom == null)
            {
                lastRandom = new GameObject("randomPoints");
            }
            lastRandom.transform.position = randomDirection;
            this.GetComponent<Movement>().SetTarget(lastRandom.transform);
            randomCounter = 0;

            //thought
            int thoughtIndex = UnityEngine.Random.Range(0, gotNothing.Length);
            textMeshObj.GetComponent<FaceCamera>().SetTextThoughts(gotNothing[thoughtIndex]);
        }

    }

    void StepAway()
    {
        //create a random point
        Vector3 randomDirection = UnityEngine.Random.insideUnitSphere * 3;
        randomDirection += this.transform.position;
        NavMeshHit hit;
        NavMesh.SamplePosition(randomDirection, out hit, 3, 1);

        if (lastRandom == null)
        {
            lastRandom = new GameObject("randomPoints");
        }
        lastRandom.transform.position = randomDirection;
        this.GetComponent<Movement>().SetTarget(lastRandom.transform);

    }


    void RotateWorkerTowardsObj(float rotationSpeed)
    {
        Vector3 relativePos = currentJob.GetComponent<JobStone>().object01.transform.position - transform.position;
        // The blend factor aniCounter/2 reaches 1 at 2 s, matching the 2 s waits, and
        // Quaternion.Lerp clamps it there. Because each step blends from the current rotation, the
        // turn finishes sooner than that. Only the yaw is kept, so the worker never tilts.
        Quaternion newRotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(relativePos), aniCounter / 2f);
        transform.eulerAngles = new Vector3(0, newRotation.eulerAngles.y, 0);
    }

    void RotateWorkerTowardsPit01(float rotationSpeed)
    {
        Vector3 relativePos = currentJob.GetComponent<JobStone>().pitStop01.transform.position - transform.position;
        Quaternion newRotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(relativePos), aniCounter / 2f);
        transform.eulerAngles = new Vector3(0, newRotation.eulerAngles.y, 0);
    }

    void RotateWorkerTowardsPit02(float rotationSpeed)
    {
        Vector3 relativePos = currentJob.GetComponent<JobStone>().pitStop02.transform.position - transform.position;
        Quaternion newRotation = Quaternion.Lerp(transform.rotation, Quaternion.LookRotation(relativePos), aniCounter / 2f);
        transform.eulerAngles = new Vector3(0, newRotation.eulerAngles.y, 0);
    }


    void ResetAnicounter()
    {
        aniCounter = 0;
        // Also clears aniBool, so the one-time second animation in the oven and washing steps can
        // play again in a later job.
        aniBool = false;
    }

    //functions setting navagents stuff
    void SetSpeed(float speedNow)
    {
        this.GetComponent<NavMeshAgent>().speed = speedNow;

    }

    void SetStopping(float dist)
    {
        this.GetComponent<NavMeshAgent>().stoppingDistance = dist;
    }

    void SetObj01Stopping(float dist)
    {
        // Changes the client's own agent, which controls how close the client stops to its seat
        // offset.
        currentJob.GetComponent<JobStone>().object01.GetComponent<NavMeshAgent>().stoppingDistance = dist;
    }

    //jobstone processing//pitstop01
    GameObject subject()
    {
        // These accessors read from and write to the JobStone on currentJob, so all job progress
        // survives a hand-back and can be cleared from one place.
        return currentJob.GetComponent<JobStone>().subject;
    }
    GameObject object01()
    {
        return currentJob.GetComponent<JobStone>().object01;
    }
    GameObject object02()
    {
        return currentJob.GetComponent<JobStone>().object02;
    }
    GameObject object03()
    {
        return currentJob.GetComponent<JobStone>().object03;
    }

    bool phase01()
    {
        return currentJob.GetComponent<JobStone>().phase01;
    }
    bool phase02()
    {
        return currentJob.GetComponent<JobStone>().phase02;
    }
    bool phase03()
    {
        return currentJob.GetComponent<JobStone>().phase03;
    }

    bool phase01Done()
    {
        return currentJob.GetComponent<JobStone>().phase01Done;
    }
    bool phase02Done()
    {
        return currentJob.GetComponent<JobStone>().phase02Done;
    }
    bool phase03Done()
    {
        return currentJob.GetComponent<JobStone>().phase03Done;
    }

    void SetPhase01()
    {
        currentJob.GetComponent<JobStone>().phase01 = true;
    }
    void SetPhase02()
    {
        currentJob.GetComponent<JobStone>().phase02 = true;
    }
    void SetPhase03()
    {
        currentJob.GetComponent<JobStone>().phase03 = true;
    }

    void SetPhase01Done()
    {
        currentJob.GetComponent<JobStone>().phase01Done = true;
    }
    void SetPhase02Done()
    {
        currentJob.GetComponent<JobStone>().phase02Done = true;
    }
    void SetPhase03Done()
    {
        currentJob.GetComponent<JobStone>().phase03Done = true;
    }

    //pitStop01()
    GameObject pitStop01()
    {
        return currentJob.GetComponent<JobStone>().pitStop01;
    }
    GameObject pitStop02()
    {
        return currentJob.GetComponent<JobStone>().pitStop02;
    }

    void SetPitStop01(GameObject obj)
    {
        currentJob.GetComponent<JobStone>().pitStop01 = obj;
    }
    void SetPitStop02(GameObject obj)
    {
        currentJob.GetComponent<JobStone>().pitStop02 = obj;
    }


    //set complete
    void SetComplete()
    {
        // The phase flags stay set on the completed JobStone. Resetting the stopping distance
        // returns the worker to its default for idle movement.
        currentJob.GetComponent<JobStone>().complete = true;
        jobQueue.midstQueue.Remove(currentJob);
        jobQueue.completedQueue.Add(currentJob);
        haveJob = false;
        SetStopping(normalDist);
    }

    bool complete()
    {
        return currentJob.GetComponent<JobStone>().complete;
    }

    void Delegate()
    {
        // A handed-back job always goes to the priority queue, whichever queue it came from, so
        // the next poll that reaches the priority queue picks it up first.
        jobQueue.midstQueue.Remove(currentJob);
        jobQueue.priorityQueue.Add(currentJob);
        haveJob = false;
        SetStopping(normalDist);

        // Clears the subject and all phases so that the next worker starts the job at phase01 with
        // no stale stop points.
        currentJob.GetComponent<JobStone>().subject = null;

        //clear up all the jobstone phases
        ClearAllPhase();
    }

    void ClearAllPhase()
    {
        // A cook job that is handed back frees the oven it reserved, unless the pie is already
        // out and the oven was freed then.
        if (currentJob.GetComponent<JobStone>().type == JobQueue.jobType.cookFood && currentJob.GetComponent<JobStone>().pitStop02 != null && !phase02Done())
        {
            currentJob.GetComponent<JobStone>().pitStop02.GetComponent<OvenController>().reserved = false;
        }

        currentJob.GetComponent<JobStone>().phase01 = false;
        currentJob.GetComponent<JobStone>().phase01Done = false;
        currentJob.GetComponent<JobStone>().phase02 = false;
        currentJob.GetComponent<JobStone>().phase02Done = false;
        currentJob.GetComponent<JobStone>().phase03 = false;
        currentJob.GetComponent<JobStone>().phase03Done = false;

        // Only the stop points are cleared. object01 and object02 stay on the JobStone for the
        // next worker.
        currentJob.GetComponent<JobStone>().pitStop01 = null;
        currentJob.GetComponent<JobStone>().pitStop02 = null;
    }

    void PutMugOnHand(GameObject target, GameObject mug)
    {
        // Uses the worker's mug offsets against the client's left hand, so both hands are assumed
        // to use the same local pose.
        mug.transform.parent = target.GetComponent<ClientAI>().leftHand;
        mug.transform.localPosition = mugPos;
        mug.transform.localEulerAngles = mugRot;

    }

    public void ExitNow()
    {

        isLeaving = true;

        //set destination
        GameObject gameMaster = GameObject.FindGameObjectWithTag("GameMaster");
        // Picks one of ClientMaster's entrances at random. The integer Random.Range excludes size,
        // so the index is valid whenever the array is not empty.
        int size = gameMaster.GetComponent<ClientMaster>().entranceTransform.Length;
        int choice = UnityEngine.Random.Range(0, size);
        entranceTransform = gameMaster.GetComponent<ClientMaster>().entranceTransform[choice];

        this.GetComponent<Movement>().SetTarget(entranceTransform);


        // Any job the worker holds goes back to the priority queue, so another worker can finish
        // it.
        if (haveJob)
        {
            Delegate(); //let delegate handle the delegation when exit//leave the shop
        }

    }

    void ExitShop()
    {
        if (isLeaving == true)
        {
            // Runs on every step while leaving. The speed of 3 holds because Morale skips its
            // speed update during the exit, and the worker is destroyed once it is within 1 unit
            // of the entrance.
            SetSpeed(3);
            this.GetComponent<Movement>().SetTarget(entranceTransform);
            float dist = Vector3.Distance(this.transform.position, entranceTransform.position);

            if (dist < 1f)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void SetThought(string text)
    {
        // Shows the given text through the same FaceCamera display used for the idle thoughts.
        textMeshObj.GetComponent<FaceCamera>().SetTextThoughts(text);
    }


}
