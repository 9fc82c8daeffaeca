/*
 * Drives a four-step account-linking panel in which the step setter shows only that step's
 * widgets. Step One's button leads to Two. From Two, generate requests a code, shows it, moves to
 * Three and starts a countdown of its remaining validity, while enter moves to Four. On Four,
 * input is cut to six characters and confirm sends it, and success reloads user data under the
 * returned Guid while failure shows a warning. Awake subscribes the input filters and OnDestroy
 * removes them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Lantevan.Jallabex.Protocol.UniqueCode;
using Lantevan.jallabex.protocol.Logon;
using UnityEngine;

public class RevelanceView : MonoBehaviour
{
    public enum Step
    {
        One,
        Two,
        Three,
        Four
    }

    public CommonButtonWithMask revelanceButton;
    public NativeTextSprite des;
    public CommonButtonWithMask generateCodeButton;
    public CommonButtonWithMask enterCodeButton;

    public GameObject codeBox;
    public NativeTextSprite code;
    public NativeTextSprite codeDes;

    public UITextInput inputBox;
    public CommonButtonWithMask enterSureButton;

    Step _step;

    void Awake()
    {
        // Setting the step first hides every widget except those of step One.
        step = Step.One;
        revelanceButton.touchableObject.SetClickEvent(() =>
        {
            step = Step.Two;
        });

        generateCodeButton.touchableObject.SetClickEvent(() =>
        {
            // The indicator stays up until the reply arrives and is hidden in the callback.
            DialogManager.ShowNetworking();
            DRNetwork.RequestAccountCode(new Action<RspCodeFromOldEq>(rsp =>
            {
                DialogManager.HideNetworking();
                code.text = rsp.Code;
                step = Step.Three;

                // The end time is the local clock plus RemainSeconds, and the coroutine counts
                // down against it.
                StartCoroutine(RoutineTimeCount(DateTime.Now + TimeSpan.FromSeconds(rsp.RemainSeconds)));
            }));
        });

        enterCodeButton.touchableObject.SetClickEvent(() =>
        {
            step = Step.Four;
        });

        enterSureButton.touchableObject.SetClickEvent(() =>
        {
            // Sends the text exactly as the six-character filter left it.
            DRNetwork.RequestEnterAccountCode(inputBox.text, new Action<RspUseCodeOnNewEq>(rsp =>
            {
                if (rsp.Success)
                {
                    // The Guid from the reply is handed to LogonController with null as its second
                    // argument.
                    LogonController.ShowReloadUserDataDialog(rsp.Guid, null);
                }
                else
                {
                    ShowWarningDialog();
                }
                
            }));

        });

        // The placeholder text is looked up from StringConfig by key.
        inputBox.defaultText = StringConfig.GetString("DateLinkEnterDes");

        // Paired with the removals in OnDestroy.
        inputBox.delegateOnTextFilte += OnTextFilter;
        inputBox.delegateOnDisplayTextFilte += OnDisplayTextFilter;
    }

    void OnDestroy()
    {
        inputBox.delegateOnTextFilte -= OnTextFilter;
        inputBox.delegateOnDisplayTextFilte -= OnDisplayTextFilter;
    }

    private void ShowWarningDialog()
    {
        var dialog = DialogManager.LoadDialog<WarningDialog>();
        var setting = new WarningDialogSetting();
        setting.warning = "This link code is invaild.";
        setting.isOnlyOk = true;
        dialog.Setup(setting);
        dialog.Show();
    }

    string OnTextFilter(string text)
    {
        // For example, "ABCDEFG" becomes "ABCDEF", and shorter text passes unchanged.
        if (text.Length > 6)
        {
            text = text.Substring(0, 6);
        }
        return text;
    }

    string OnDisplayTextFilter(string text)
    {
        // Shows the text exactly as entered.
        return text;
    }

    public Step step
    {
        set
        {
            _step = value;
            // Each widget is active for just one step, so a value outside the four enum members
            // hides all of them.
            revelanceButton.gameObject.SetActive(value == Step.One);
            des.gameObject.SetActive(value == Step.One);

            generateCodeButton.gameObject.SetActive(value == Step.Two);
            enterCodeButton.gameObject.SetActive(value == Step.Two);

            codeBox.gameObject.SetActive(value == Step.Three);
            codeDes.gameObject.SetActive(value == Step.Three);

            inputBox.gameObject.SetActive(value == Step.Four);
        }
    }

    IEnumerator RoutineTimeCount(DateTime targetEndTime)
    {
        TimeSpan restTime = targetEndTime - DateTime.Now;
        while (restTime > TimeSpan.Zero)
        {
            // Recomputed at the start of each pass, so the last pass can run with the time at or
            // below zero and show an empty string before the loop ends.
            restTime = targetEndTime - DateTime.Now;
            string des = string.Empty;
            // For example, 1h 2m 5s shows as "1h2m5s", 45 seconds as "45s", and under one second
            // as an empty string.
            if (restTime.Hours > 0)
            {
                des = restTime.Hours + "h" + restTime.Minutes + "m" + restTime.Seconds + "s";
            }
            else if(restTime.Minutes > 0)
            {
                des = restTime.Minutes + "m" + restTime.Seconds + "s";
            }
            else if(restTime.Seconds > 0)
            {
                des = restTime.Seconds + "s";
            }

            // The remaining time fills the placeholder in the "DateLinkValid" format string.
            codeDes.SetTextWithLimitWidth(string.Format(StringConfig.GetString("DateLinkValid"), des), 600);

            // Refreshes twice a second. WaitForSeconds follows Time.timeScale, and the coroutine
            // stops when this GameObject is deactivated or destroyed.
            yield return new WaitForSeconds(0.5f);
        }
    }

}
