using UnityEngine;

public class InputManager : ALRORIOSingleton<InputManager>
{
    const float GEARSPEEDMIN = 0.2f;
    #region private fields
    private ControlType controlType;
    #endregion
    #region public fields
    public ControlType DefaultControlType;
    public float TiltReactionTime = 20f;
    public float TiltDeadzone = 0.005f;
    public float TiltMaximum = 0.1f;
    public float CursorReactionTime = 10f;
    public float KeyboardReactionTime = 10f;
    #endregion
    #region accessors
    public ControlType ControlType
    {
        get
        {
            return controlType;
        }
        set
        {
            this.controlType = value;
            PlayerPrefs.SetInt("control_type", (int)value);
            PlayerPrefs.Save();
            if (SteeringWheel.I == null) return;
            PedalaRikverc.I.ControlTypeChanged();
            SteeringWheel.I.enabled = (controlType == ControlType.Wheel);
            ControlCursorLeft.I.enabled = controlType == ControlType.Cursor;
            ControlCursorRight.I.enabled = ControlCursorLeft.I.enabled;
        }
    }
    #endregion
    void Start()
    {
        ControlType = (ControlType)PlayerPrefs.GetInt("control_type", (int)DefaultControlType);
    }
    #region driving
    [Header ("Driving characteristics")]
    public StoppingType StoppingType = StoppingType.HandbrakeOnly;
    void Update()
    {
        if (ReferenceManager.I == null) return;
        CarControl car = ReferenceManager.I.carControl;
        //check if we have any player control
        if (!GameManager.I.PlayerEnabled)
        {
            //disable controls
            car.steerInput = 0f;
            car.motorInput = 0f;
            car.gearInput = 0;
            car.brakeInput = 1;
            car.handbrakeInput = 1;
            return;
        }
        //smooth steering towards the input
        float steerValue = Mathf.Clamp(Input.GetAxis("Horizontal"), -1f, 1f);
        steerValue = Mathf.Lerp(car.steerInput, steerValue, KeyboardReactionTime*Time.deltaTime);
        //get throttle
        float throttleValue = Mathf.Clamp(Input.GetAxis("Vertical"), 0f, 1f);
        //get brake
        float brakeValue = -1f * Mathf.Clamp(Input.GetAxis("Vertical"), -1f, 0f);
        //get handbrake
        float handbrakeValue = Mathf.Clamp(Input.GetAxis("Jump"), 0f, 1f);
        //get current car speed along its forward direction
        float currentCarSpeed = Vector3.Dot(car.rigidbody.velocity, car.transform.forward);
        //default braking values
        float brakeInput1 = 0f;             //for car forward brake
        float brakeInput2 = 0f;             //for car reverse brake
        //car is going forward...
        if (currentCarSpeed > GEARSPEEDMIN)
        {
            car.gearInput = 1;
            brakeInput1 = throttleValue;
            brakeInput2 = brakeValue;
        }
        //car is standing still with forward brake pressed, we want to drive backwards
        else if (currentCarSpeed <= GEARSPEEDMIN && brakeValue > GEARSPEEDMIN)
        {
            car.gearInput = -1;
            brakeInput1 = brakeValue;
            brakeInput2 = 0f;
        }
        //car is standing still with throttle pressed, we want to drive forward
        else if (throttleValue > GEARSPEEDMIN && brakeValue <= 0f)
        {
            car.gearInput = 1;
            brakeInput1 = throttleValue;
            brakeInput2 = 0f;
        }
        //car is standing still with no intentions
        else if (throttleValue > GEARSPEEDMIN)
        {
            car.gearInput = 1;
        }
        else if (brakeValue > GEARSPEEDMIN)
        {
            car.gearInput = -1;
        }
        else
        {
            car.gearInput = 0;
        }
        //pass driving values to car controller
        car.steerInput = steerValue;
        car.motorInput = brakeInput1;
        car.brakeInput = brakeInput2;
        switch (this.StoppingType)
        {
        case StoppingType.HandbrakeOnBrake:
            car.handbrakeInput = car.brakeInput;
            break;
        case StoppingType.HandbrakeOnly:
            car.handbrakeInput = car.brakeInput;
            car.brakeInput = 0f;
            break;
        default:
            car.handbrakeInput = handbrakeValue;
            break;
        }
    }
    #endregion
}
