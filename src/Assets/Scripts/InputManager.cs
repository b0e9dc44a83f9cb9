/*
 * Tracks seven virtual buttons, four directions and A, B, C, each as a per-frame state that other
 * scripts read. Keyboard or gamepad axes and buttons are polled in Update through GetInputButtons,
 * on-screen buttons report through PointerEnter and PointerExit, and both feed the same
 * properties. LateUpdate then advances the one-frame states, so a press reads ButtonDown, then
 * ButtonPressed while held, then ButtonUp, then Off.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class InputManager : MonoBehaviour
{
    /// <summary>
    /// Life cycle of one button: Off to ButtonDown on press, ButtonPressed from the LateUpdate of
    /// that frame on, ButtonUp on release, and back to Off in the LateUpdate of the release frame.
    /// </summary>
    public enum ButtonStates
    {
        Off,
        ButtonDown,
        ButtonPressed,
        ButtonUp,
    }

    /// <summary>
    /// Only this class and subclasses change these states; other scripts read them.
    /// </summary>
    public ButtonStates ArrowLeft { get; protected set; }//왼쪽
    public ButtonStates ArrowRight { get; protected set; }//오른쪽
    public ButtonStates ArrowUp { get; protected set; }//위쪽
    public ButtonStates ArrowDown { get; protected set; }//아래쪽
    public ButtonStates AButton { get; protected set; }//버튼a
    public ButtonStates BButton { get; protected set; }//버튼b
    public ButtonStates CButton { get; protected set; }//버튼c

    /// <summary>
    /// Every button starts Off, which is the state the press checks require.
    /// </summary>
    private void Awake()
    {
        //基本off
        ArrowLeft = ButtonStates.Off;
        ArrowRight = ButtonStates.Off;
        ArrowUp = ButtonStates.Off;
        ArrowDown = ButtonStates.Off;
        AButton = ButtonStates.Off;
        BButton = ButtonStates.Off;
        CButton = ButtonStates.Off;
    }

    private void Update()
    {
        if(ArrowLeft == ButtonStates.ButtonPressed)
        {
            ArrowLeft = ButtonStates.ButtonPressed;
        }
        if (ArrowRight == ButtonStates.ButtonPressed)
        {
            ArrowRight = ButtonStates.ButtonPressed;
        }
        if (ArrowUp == ButtonStates.ButtonPressed)
        {
            ArrowUp = ButtonStates.ButtonPressed;
        }
        if (ArrowDown == ButtonStates.ButtonPressed)
        {
            ArrowDown = ButtonStates.ButtonPressed;
        }
        if (AButton == ButtonStates.ButtonPressed)
        {
            AButton = ButtonStates.ButtonPressed;
        }
        if (BButton == ButtonStates.ButtonPressed)
        {
            BButton = ButtonStates.ButtonPressed;
        }
        if (CButton == ButtonStates.ButtonPressed)
        {
            CButton = ButtonStates.ButtonPressed;
        }

        // New device input is read here each frame; the resulting ButtonDown or ButtonUp lasts
        // only until this frame's LateUpdate.
        GetInputButtons();
    }

    /// <summary>
    /// Runs after every Update of the frame, turning ButtonDown into ButtonPressed and ButtonUp
    /// into Off for each button. Because the two checks run in sequence, a button found in
    /// ButtonDown only reaches ButtonPressed this frame, never Off.
    /// </summary>
    private void LateUpdate()
    {
        if (ArrowLeft == ButtonStates.ButtonDown)
        {
            ArrowLeft = ButtonStates.ButtonPressed;
        }
        if (ArrowLeft == ButtonStates.ButtonUp)
        {
            ArrowLeft = ButtonStates.Off;
        }

        if (ArrowRight == ButtonStates.ButtonDown)
        {
            ArrowRight = ButtonStates.ButtonPressed;
        }
        if (ArrowRight == ButtonStates.ButtonUp)
        {
            ArrowRight = ButtonStates.Off;
        }

        if (ArrowUp == ButtonStates.ButtonDown)
        {
            ArrowUp = ButtonStates.ButtonPressed;
        }
        if (ArrowUp == ButtonStates.ButtonUp)
        {
            ArrowUp = ButtonStates.Off;
        }

        if (ArrowDown == ButtonStates.ButtonDown)
        {
            ArrowDown = ButtonStates.ButtonPressed;
        }
        if (ArrowDown == ButtonStates.ButtonUp)
        {
            ArrowDown = ButtonStates.Off;
        }
        //AButton
        if (AButton == ButtonStates.ButtonDown)
        {
            AButton = ButtonStates.ButtonPressed;
        }
        if (AButton == ButtonStates.ButtonUp)
        {
            AButton = ButtonStates.Off;
        }
        //BButton
        if (BButton == ButtonStates.ButtonDown)
        {
            BButton = ButtonStates.ButtonPressed;
        }
        if (BButton == ButtonStates.ButtonUp)
        {
            BButton = ButtonStates.Off;
        }
        //CButton
        if (CButton == ButtonStates.ButtonDown)
        {
            CButton = ButtonStates.ButtonPressed;
        }
        if (CButton == ButtonStates.ButtonUp)
        {
            CButton = ButtonStates.Off;
        }
    }

    /// <summary>
    /// Maps the Horizontal and Vertical axes onto the arrow states by the sign of the axis, and the
    /// A, B and C buttons onto their own states. A press only starts from Off and a release only
    /// applies to an active state, so repeated events do not restart a button.
    /// </summary>
    private void GetInputButtons()
    {
        //移動測試
        if (Input.GetButton("Horizontal") && !Input.GetButtonDown("Horizontal"))
        {
            // Held but not pressed this frame: the frame of the press is left out so the branch
            // below can still see Off and set ButtonDown. Without that, a new press would jump
            // straight to ButtonPressed. An axis of exactly 0 changes nothing.
            float axis = Input.GetAxis("Horizontal");
            if (axis > 0)
            {
                ArrowRight = ButtonStates.ButtonPressed;
            }
            else if (axis < 0)
            {
                ArrowLeft = ButtonStates.ButtonPressed;
            }
        }

        // E.g. a press to the right gives a positive axis; with ArrowRight Off it becomes
        // ButtonDown, and LateUpdate makes it ButtonPressed.
        if (Input.GetButtonDown("Horizontal"))
        {
            float axis = Input.GetAxis("Horizontal");
            if (axis > 0)
            {
                if (ArrowRight == ButtonStates.Off)
                {
                    ArrowRight = ButtonStates.ButtonDown;
                }
            }
            else if (axis < 0)
            {
                if (ArrowLeft == ButtonStates.Off)
                {
                    ArrowLeft = ButtonStates.ButtonDown;
                }
            }
        }

        // Releasing the axis button sets both directions that are not Off to ButtonUp without
        // reading the axis, so whichever side was active is released.
        if (Input.GetButtonUp("Horizontal"))
        {
            if (ArrowRight != ButtonStates.Off)
            {
                ArrowRight = ButtonStates.ButtonUp;
            }
            if (ArrowLeft != ButtonStates.Off)
            {
                ArrowLeft = ButtonStates.ButtonUp;
            }
        }

        //如果遙桿有動作就往該方向攻撃/移動
        if (Input.GetButton("Vertical") && !Input.GetButtonDown("Vertical"))
        {
            // Same held-state handling as the horizontal axis, for up and down.
            float axis = Input.GetAxis("Vertical");
            if (axis > 0)
            {
                ArrowUp = ButtonStates.ButtonPressed;
            }
            else if (axis < 0)
            {
                ArrowDown = ButtonStates.ButtonPressed;
            }
        }

        //遙桿方向鍵，如果已經有輸入就不判斷下個輸入否则輸入遙桿方向
        if (Input.GetButtonDown("Vertical"))
        {
            float axis = Input.GetAxis("Vertical");
            if (axis > 0)
            {
                if (ArrowUp == ButtonStates.Off)
                {
                    ArrowUp = ButtonStates.ButtonDown;
                }
            }
            else if (axis < 0)
            {
                if (ArrowDown == ButtonStates.Off)
                {
                    ArrowDown = ButtonStates.ButtonDown;
                }
            }
        }
        //放開摇杆
        if (Input.GetButtonUp("Vertical"))
        {
            // As with Horizontal, both vertical directions are released together.
            if (ArrowUp != ButtonStates.Off)
            {
                ArrowUp = ButtonStates.ButtonUp;
            }
            if (ArrowDown != ButtonStates.Off)
            {
                ArrowDown = ButtonStates.ButtonUp;
            }
        }

        //Button
        //AButton
        if (Input.GetButtonDown("A"))
        {
            // A press starts only from Off, so a second press event while A is still active is
            // ignored.
            if (AButton == ButtonStates.Off)
            {
                AButton = ButtonStates.ButtonDown;
            }
        }

        // Release applies only while A is ButtonDown or ButtonPressed; from Off or ButtonUp it
        // does nothing.
        if (Input.GetButtonUp("A"))
        {
            if (AButton == ButtonStates.ButtonPressed || AButton == ButtonStates.ButtonDown)
            {
                AButton = ButtonStates.ButtonUp;
            }
        }

        //BButton
        if (Input.GetButtonDown("B"))
        {
            if (BButton == ButtonStates.Off)
            {
                BButton = ButtonStates.ButtonDown;
            }
        }


        if (Input.GetButtonUp("B"))
        {
            if (BButton == ButtonStates.ButtonPressed || BButton == ButtonStates.ButtonDown)
            {
                BButton = ButtonStates.ButtonUp;
            }
        }

        //CButton
        if (Input.GetButtonDown("C"))
        {
            // C keeps the same rules with early returns; the return leaves the whole method, and
            // since C is handled last it only skips the C release check below in that frame.
            if (CButton != ButtonStates.Off)
            {
                return;
            }
            CButton = ButtonStates.ButtonDown;
        }

        if (Input.GetButtonUp("C"))
        {
            if (CButton != ButtonStates.ButtonPressed && CButton != ButtonStates.ButtonDown)
            {
                return;
            }
            CButton = ButtonStates.ButtonUp;
        }
    }

    //pointerenter
    public void PointerEnter(string btn)
    {
        // Called with a button name by on-screen controls when a pointer enters them; a matching
        // button in Off becomes ButtonDown, and unknown names do nothing. The state then stays
        // ButtonPressed until PointerExit, since device polling only changes it on its own axis or
        // button events.
        switch (btn)
        {
            
            case "ArrowRight":
                if (ArrowRight != ButtonStates.Off)
                {
                    return;
                }
                ArrowRight = ButtonStates.ButtonDown;
                break;
            case "ArrowLeft":
                if (ArrowLeft != ButtonStates.Off)
                {
                    return;
                }
                ArrowLeft = ButtonStates.ButtonDown;
                break;
            case "ArrowUp":
                if (ArrowUp != ButtonStates.Off)
                {
                    return;
                }
                ArrowUp = ButtonStates.ButtonDown;
                break;
            case "ArrowDown":
                if (ArrowDown != ButtonStates.Off)
                {
                    return;
                }
                ArrowDown = ButtonStates.ButtonDown;
                break;
            case "BtnA":
                if (AButton != ButtonStates.Off)
                {
                    return;
                }
                AButton = ButtonStates.ButtonDown;
                break;
            case "BtnB":
                if (BButton != ButtonStates.Off)
                {
                    return;
                }
                BButton = ButtonStates.ButtonDown;
                break;
            case "BtnC":
                if (CButton != ButtonStates.Off)
                {
                    return;
                }
                CButton = ButtonStates.ButtonDown;
                break;
        }
    }

    /// <summary>
    /// Pointer leaving an on-screen button: the matching button in ButtonDown or ButtonPressed
    /// becomes ButtonUp and reaches Off in LateUpdate; other states and unknown names are left
    /// alone.
    /// </summary>
    public void PointerExit(string btn)
    {
        switch (btn)
        {
            case "ArrowRight":
                if (ArrowRight != ButtonStates.ButtonPressed && ArrowRight != ButtonStates.ButtonDown)
                {
                    return;
                }
                ArrowRight = ButtonStates.ButtonUp;
                break;
            case "ArrowLeft":
                if (ArrowLeft != ButtonStates.ButtonPressed && ArrowLeft != ButtonStates.ButtonDown)
                {
                    return;
                }
                ArrowLeft = ButtonStates.ButtonUp;
                break;
            case "ArrowUp":
                if (ArrowUp != ButtonStates.ButtonPressed && ArrowUp != ButtonStates.ButtonDown)
                {
                    return;
                }
                ArrowUp = ButtonStates.ButtonUp;
                break;
            case "ArrowDown":
                if (ArrowDown != ButtonStates.ButtonPressed && ArrowDown != ButtonStates.ButtonDown)
                {
                    return;
                }
                ArrowDown = ButtonStates.ButtonUp;
                break;
            case "BtnA":
                if (AButton != ButtonStates.ButtonPressed && AButton != ButtonStates.ButtonDown)
                {
                    return;
                }
                AButton = ButtonStates.ButtonUp;
                break;
            case "BtnB":
                if (BButton != ButtonStates.ButtonPressed && BButton != ButtonStates.ButtonDown)
                {
                    return;
                }
                BButton = ButtonStates.ButtonUp;
                break;
            case "BtnC":
                if (CButton != ButtonStates.ButtonPressed && CButton != ButtonStates.ButtonDown)
                {
                    return;
                }
                CButton = ButtonStates.ButtonUp;
                break;
        }
    }
}
