/*
 * Message dialog that shows a text and a set of buttons chosen by its type. The set is a close
 * button, an Ok button, Yes and No buttons, or no buttons for a toast that closes itself after a
 * set time. Yes, No and the plain close each go through UIGameWindow's fading close with a
 * different callback, all stored from the create data in initialize.
 */
using NLib;
using NLib.Constants;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UIMessageWindowCreateData : UIGameWindowCreateData
{
    public UIMessageWindow.eType messageType;
    public string desc;
    public Action yesCallback;
    public Action noCallback;
    /// <summary>
    /// Seconds the toast stays open. It is used only by the Toast type.
    /// </summary>
    public float closeToastDuration;
}

public class UIMessageWindow : UIGameWindow
{
    public enum eType
    {
        None,
        Ok,
        YesNo,
        Toast,     // 자동으로 닫힘
    }

    [SerializeField]
    private Button m_btnClose;
    [SerializeField]
    private Button m_btnOk;
    [SerializeField]
    private Button m_btnYes;
    [SerializeField]
    private Button m_btnNo;
    [SerializeField]
    private Text m_desc;

    private float m_closeToastDuration;
    private Action m_yesCallback;
    private Action m_noCallback;
    private Action m_closeCallback;

    private void Awake()
    {
        NLib.Console.assert(m_btnClose != null);
        NLib.Console.assert(m_btnOk != null);
        NLib.Console.assert(m_btnYes != null);
        NLib.Console.assert(m_btnNo != null);
        NLib.Console.assert(m_desc != null);
    }

    public override void initialize(UIWindowCreateData createData)
    {
        base.initialize(createData);

        UIMessageWindowCreateData messageCreateData = createData as UIMessageWindowCreateData;

        m_yesCallback = messageCreateData.yesCallback;
        m_noCallback = messageCreateData.noCallback;
        m_closeCallback = messageCreateData.closeCallback;
        m_closeToastDuration = messageCreateData.closeToastDuration;
        m_desc.text = messageCreateData.desc;

        // Exactly one branch runs, and only the Toast type starts a timed close.
        switch (messageCreateData.messageType)
        {
            case UIMessageWindow.eType.None:
                initializeTypeNone();
                break;
            case UIMessageWindow.eType.Ok:
                initializeTypeOk();
                break;
            case UIMessageWindow.eType.YesNo:
                initializeTypeYesNo();
                break;
            case UIMessageWindow.eType.Toast:
                initializeTypeToast();
                // Example: closeToastDuration 2 calls onClose about 2 seconds later, and the
                // window then fades out over 0.3 seconds.
                StartCoroutine(coCloseToast());
                break;
        }
    }

    private void initializeTypeNone()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(true);
    }

    private void initializeTypeOk()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(true);
        m_btnClose.gameObject.SetActive(false);
    }

    private void initializeTypeYesNo()
    {
        m_btnYes.gameObject.SetActive(true);
        m_btnNo.gameObject.SetActive(true);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(false);
    }

    private void initializeTypeToast()
    {
        m_btnYes.gameObject.SetActive(false);
        m_btnNo.gameObject.SetActive(false);
        m_btnOk.gameObject.SetActive(false);
        m_btnClose.gameObject.SetActive(false);
    }

    private IEnumerator coCloseToast()
    {
        yield return new WaitForSeconds(m_closeToastDuration);
        // Goes through the override below, so the create data's closeCallback runs after the
        // fade-out.
        onClose();
    }

    /// <summary>
    /// Yes and No each close the window with their own callback, which runs after the fade-out in
    /// place of closeCallback.
    /// </summary>
    public void onClickYes()
    {
        onClose(m_yesCallback);
    }

    public void onClickNo()
    {
        onClose(m_noCallback);
    }

    /// <summary>
    /// The close button, the touch block and the toast timer all end here and use closeCallback.
    /// This calls onClose(Action, float) with a delay of 0.
    /// </summary>
    public override void onClose()
    {
        onClose(m_closeCallback);
    }
}
