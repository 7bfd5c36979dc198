/*
 * Drives a two-legged physics character whose legs are hinge-joint motors. Jump swings the legs
 * one way and, while grounded, pushes the body along its up vector with a small spin; Sit swings
 * them back. FixedUpdate applies whichever of the two the current state asks for on each physics
 * step. That state comes from outside calls or, for AI characters during gameplay, from a timer
 * that alternates the two. Left and Right teams mirror every motor direction and torque sign.
 * SetupSkin and Reset pick sprites and return the character to a sitting, not-dead, not-grounded
 * start.
 */
using UnityEngine;

public class Character : MonoBehaviour
{
    public float motorSpeedLeg1 = 500f;
    public float motorSpeedLeg2 = 200f;
    public float jumpForce      = 200f;
    public float timeUpdateAI   = 2f;
    public float timeAnimLeg    = 0.4f;
    /// <summary>
    /// Jump adds force only while this is true. SetupSkin and Reset clear it, and nothing in this
    /// class sets it back to true.
    /// </summary>
    public bool  grounded       = true;
    public Rigidbody2D thisRigidbody;
    public Transform   thisTransform;
    public HingeJoint2D hingeJointLeg1;
    public HingeJoint2D hingeJointLeg2;
    public ParticleSystem fxDead;

    [HideInInspector]
    public bool   needJump = false;
    [HideInInspector]
    public bool   isDead   = false;
    

    /// <summary>
    /// Sit stops a leg's motor once its joint angle passes these bounds. For Left, that is leg1
    /// below leg1MinAngle and leg2 above leg2MaxAngle; Right uses the mirrored pair.
    /// </summary>
    [Header("Limit Leg1 Angle")]
    public float leg1MinAngle;
    public float leg1MaxAngle;
    [Header("Limit Leg2 Angle")]
    public float leg2MinAngle;
    public float leg2MaxAngle;
    public float angleZ;
    public Team  team;
    [Header("Elements")]
    public SpriteRenderer body;
    public SpriteRenderer leg1;
    public SpriteRenderer leg2;
    [Header("AI info")]
    public bool isAI;
    public bool isCharacterSelect;

    /// <summary>
    /// Working copies of the joints' motors. JointMotor2D is a struct, so a change reaches a joint
    /// only when it is assigned back to that joint's motor property.
    /// </summary>
    JointMotor2D m_Motor2DLeg1, m_Motor2DLeg2;
    /// <summary>
    /// Seconds since the AI last switched state. SetupSkin seeds it at 1 and Reset at 0.
    /// </summary>
    float        m_Timer;
    PlayerState  m_State;

    Transform m_ThisTransform;


    void Awake()
    {
        m_ThisTransform = transform;

        // The motors are copied whole, so settings such as max torque are kept; later code changes
        // only motorSpeed.
        m_Motor2DLeg1 = hingeJointLeg1.motor;
        m_Motor2DLeg2 = hingeJointLeg2.motor;
    }

    public void SetupSkin()
    {
        // In two-player mode every character gets a random skin. In one-player mode only the Right
        // team uses the chosen skin, and the Left side is randomized.
        if (Singleton<GameManager>.Instance.gamemode == GameMode.TwoPlayer)
        {
            RandomSkin();
        }
        else
        {
            if (team == Team.Right)
            {
                SetSkin(Singleton<SkinManager>.Instance.currentSkin);
            }
            else
            {
                RandomSkin();
            }
        }

        needJump = false;
        isDead = false;
        // Seeding the timer at 1 shortens the first AI wait. With timeUpdateAI at 2, the first
        // jump comes after about one more second of gameplay.
        m_Timer = 1;
        grounded = false;

        // Sets the state to Sit and starts folding the legs right away.
        Sit();

    }

    public void SetSkin(int id)
    {
        var skin = Singleton<SkinManager>.Instance.GetSkin(team, id);

        body.sprite = skin.body;
        leg1.sprite = skin.leg1;
        leg2.sprite = skin.leg2;
    }

    public void RandomSkin()
    {
        var skin = Singleton<SkinManager>.Instance.RandomSkin(team);

        body.sprite = skin.body;
        leg1.sprite = skin.leg1;
        leg2.sprite = skin.leg2;
    }

    void OnEnable()
    {
        if (isCharacterSelect)
            return;
    }

    void OnDisable()
    {

    }

    /// <summary>
    /// Sets isDead and plays the death particle effect at the given point. Nothing here stops
    /// FixedUpdate from driving the legs.
    /// </summary>
    public void Dead(Vector3 pos)
    {
        isDead = true;
        fxDead.gameObject.SetActive(true);
        fxDead.transform.position = pos;
        fxDead.Play();
    }

    void FixedUpdate()
    {
        if (isCharacterSelect)
            return;

        // The AI may switch m_State first, so the motors follow the new state within the same
        // step.
        UpdateAI();

        // Runs on every physics step, so motor speeds are recomputed from the current joint
        // angles. While the state is Jump and grounded is true, force is added on each step, not
        // just once.
        if (m_State == PlayerState.Jump)
            Jump();
        else
            Sit();
    }

    void UpdateAI()
    {
        if (isCharacterSelect)
            return;

        // Human-controlled characters, and any character outside GamePlay, skip the timer, so
        // their state changes only through outside calls.
        if (!isAI || Singleton<GameManager>.Instance.gamestate != GameState.GamePlay)
            return;

        m_Timer += Time.fixedDeltaTime;

        // With the defaults of 2 for timeUpdateAI and 0.4 for timeAnimLeg, the AI sits for just
        // over 2 seconds and jumps for just over 0.4 seconds. The timer resets at each switch, so
        // only one of these branches fires per step.
        if(m_Timer > timeUpdateAI && m_State == PlayerState.Sit)
        {
            SetState(PlayerState.Jump);
            m_Timer = 0;
        }

        if (m_Timer > timeAnimLeg && m_State == PlayerState.Jump)
        {
            SetState(PlayerState.Sit);
            m_Timer = 0;
        }
    }

    public void Reset()
    {
        m_ThisTransform.rotation = new Quaternion(0,0,0,0);
        thisRigidbody.velocity      = Vector2.zero;
        thisRigidbody.angularVelocity = 0;

        // Unlike SetupSkin, one-player mode keeps the current sprites here.
        if (Singleton<GameManager>.Instance.gamemode == GameMode.TwoPlayer)
        {
            RandomSkin();
        }

        m_Timer = 0;
        isDead = false;
        needJump = false;
        grounded = false;
        Sit();
    }

    public void SetState(PlayerState state)
    {
        m_State = state;
    }

    /// <summary>
    /// Left drives leg1 at +motorSpeedLeg1 and leg2 at -motorSpeedLeg2; Right uses the opposite
    /// signs.
    /// </summary>
    public void Jump()
    {
        SetState(PlayerState.Jump);
        if (team == Team.Left)
        {
            m_Motor2DLeg1.motorSpeed = motorSpeedLeg1;
            m_Motor2DLeg2.motorSpeed = -motorSpeedLeg2;
        }
        else
        {
            m_Motor2DLeg1.motorSpeed = -motorSpeedLeg1;
            m_Motor2DLeg2.motorSpeed = motorSpeedLeg2;
        }

        // In the jump direction the limit is zero rather than the inspector angles. For example, a
        // Left leg1 at 5 degrees gets speed 0 and stops swinging.
        if (team == Team.Left)
        {
            if (hingeJointLeg1.jointAngle > 0)
            {
                m_Motor2DLeg1.motorSpeed = 0;
            }
            if (hingeJointLeg2.jointAngle < 0)
            {
                m_Motor2DLeg2.motorSpeed = 0;
            }
        }
        else
        {
            if (hingeJointLeg1.jointAngle < 0)
            {
                m_Motor2DLeg1.motorSpeed = 0;
            }
            if (hingeJointLeg2.jointAngle > 0)
            {
                m_Motor2DLeg2.motorSpeed = 0;
            }
        }

        hingeJointLeg1.motor = m_Motor2DLeg1;
        hingeJointLeg2.motor = m_Motor2DLeg2;

        // The torque is -5 for Left and 5 for Right, so the two teams tilt in mirrored directions.
        if (grounded)
        {
            thisRigidbody.AddForce(transform.up * jumpForce);
            float torque = team == Team.Left ? -5 : 5;
            thisRigidbody.AddTorque(torque);
        }
    }

    /// <summary>
    /// Drives the legs opposite to Jump until they pass the inspector angle limits.
    /// </summary>
    public void Sit()
    {
        SetState(PlayerState.Sit);
        if (team == Team.Left)
        {
            m_Motor2DLeg1.motorSpeed = -motorSpeedLeg1;
            m_Motor2DLeg2.motorSpeed = motorSpeedLeg2;
        }
        else
        {
            m_Motor2DLeg1.motorSpeed = motorSpeedLeg1;
            m_Motor2DLeg2.motorSpeed = -motorSpeedLeg2;
        }

        if (team == Team.Left)
        {
            if (hingeJointLeg1.jointAngle < leg1MinAngle)
            {
                m_Motor2DLeg1.motorSpeed = 0;
            }
            if (hingeJointLeg2.jointAngle > leg2MaxAngle)
            {
                m_Motor2DLeg2.motorSpeed = 0;
            }
        }
        else
        {
            if (hingeJointLeg1.jointAngle > leg1MaxAngle)
            {
                m_Motor2DLeg1.motorSpeed = 0;
            }
            if (hingeJointLeg2.jointAngle < leg2MinAngle)
            {
                m_Motor2DLeg2.motorSpeed = 0;
            }
        }

        hingeJointLeg1.motor = m_Motor2DLeg1;
        hingeJointLeg2.motor = m_Motor2DLeg2;
    }
}

public enum Team
{
    Left,
    Right
}

public enum PlayerState
{
    Sit,
    Jump
}
