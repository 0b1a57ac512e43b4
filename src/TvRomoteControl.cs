/*
 * Drives menu navigation from a TV remote or a keyboard. Key presses arrive by two routes: OnGUI
 * compares raw key codes as integers, and Update uses Unity's key bindings. Both routes call the
 * same six handlers for up, down, left, right, confirm and back. Each handler switches on
 * GameManager.CurrentScene, so one key does different things on each screen. The selected button
 * is shown by scaling it to 1.2 and resetting the previous one to 1. This relies on each screen's
 * static index pointing at the button that is currently enlarged.
 */
using UnityEngine;

public class TvRomoteControl : MonoBehaviour {

    /// <summary>
    /// Each screen keeps its own static selection index, so the value survives across instances and
    /// scene reloads. Left/RightControl wrap these indices around their own button lists, and
    /// OkControl reads them to pick an action.
    /// </summary>
    static public int ScreenSelecteIndex = 0;
    static public int BallSelecteIndex = 0;
    static public int PauseIndex = 0;
    static public int FinishIndex = 0;
    static public int ExitIndex = 0;

	
    /// <summary>
    /// This is the Home screen index. Only Up/DownControl move it, and Start uses it for the first
    /// highlight.
    /// </summary>
    static public int SelecteIndex = 0;
    /// <summary>
    /// Button arrays are assigned in the Inspector. If an array is empty, the wrap-around sets its
    /// index to -1 and the element access throws. Start also throws if HomeButton is empty.
    /// </summary>
    public GameObject[] HomeButton;
    public GameObject[] PauseButton;
    public GameObject[] ExitButton;
    public GameObject[] FinishButton;
    /// <summary>
    /// These flags gate the OnGUI and Update input routes separately. Start sets both to true, and
    /// this class never sets either to false, so both routes stay active.
    /// </summary>
    bool acceptGuiInput = true;
    bool acceptUpdataInput = true;

    void Start () {
        acceptGuiInput = true;
        acceptUpdataInput = true;
        // SelecteIndex is static, so this highlights whatever Home index a previous instance left
        // behind, not necessarily button 0.
        TransformLocalScaleUp(HomeButton[SelecteIndex]);
    }

    void TransformLocalScaleUp(GameObject go)
    {
        // 1.2 is the highlight scale. TransformRecoveryLocalScale writes exactly 1 back, so any
        // other scale a button had is lost once it is deselected.
        go.transform.localScale = Vector3.one * 1.2f;

    }
    void TransformRecoveryLocalScale(GameObject go)
    {
        go.transform.localScale = Vector3.one;
    }

    void OnGUI()
    {
        if(acceptGuiInput)
        {
            // Event.current is only meaningful inside OnGUI, which can run several times per
            // frame. Filtering on KeyDown key events means one press reaches a handler once
            // through this route.
            Event currentEvent = Event.current;
            if (currentEvent.isKey && currentEvent.type == EventType.KeyDown)
            {
                // Codes are compared as plain integers so that values without a named KeyCode can
                // still match. 10, 23, 66 and KeypadEnter are all treated as confirm.
                if((int)currentEvent.keyCode == 10 || (int)currentEvent.keyCode == 23 || (int)currentEvent.keyCode == 66 || currentEvent.keyCode == KeyCode.KeypadEnter)
                {//确认按键
                    OkControl();
                    Debug.Log("OnGUI ok");
                }
                else if((int)currentEvent.keyCode == 19)
                {//上按键
                    UpControl();
                    Debug.Log("OnGUI up");
                }
                else if ((int)currentEvent.keyCode == 20)
                {
                    DownControl();//下按键
                    Debug.Log("OnGUI down");
                }
                else if ((int)currentEvent.keyCode == 21)
                {
                    LeftControl();//左按键
                    Debug.Log("OnGUI left");
                }
                else if ((int)currentEvent.keyCode == 22)
                {
                    RightControl();//右按键
                    Debug.Log("OnGUI right");
                }
                else if((int)currentEvent.keyCode == 4)
                {
                    BackControl(); //返回 Android 4
                    
                }
            }
        }
    }
	void Update () {
        // This is the same dispatch through Unity's bindings: arrows or WASD move, Return or
        // joystick buttons 0 and 10 confirm, and Escape goes back. The else-if chain handles at
        // most one key per frame, checking left first.
        if(acceptUpdataInput)
        {
            if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A))
            {
                Debug.Log("Update left--");
                LeftControl();
            }
            else if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D))
            {
                Debug.Log("Update right--");
                RightControl();
            }
            else if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W))
            {
                Debug.Log("Update up--");
                UpControl();
            }
            else if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S))
            {
                Debug.Log("Update down--");
                DownControl();
            }
            else if (Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.Joystick1Button0) || Input.GetKeyDown(KeyCode.JoystickButton0) || Input.GetKeyDown(KeyCode.JoystickButton10))
            {
                OkControl();
                Debug.Log("Update ok--");
            }
            else if (Input.GetKeyDown(KeyCode.Escape))
            {
                BackControl();
                Debug.Log("--Escape-");
            }
        }


    }
    /// <summary>
    /// Up only moves the Home highlight. Game and Pause just log, and any other scene matches no
    /// case and does nothing.
    /// </summary>
    void UpControl()
    {
        switch(GameManager.CurrentScene)
        {
            case GameManager.SceneName.Home:
                Debug.Log("---home---");
                // The old index is saved before decrementing so its button can be reset after the
                // wrap. Example with 5 buttons at index 0: the index becomes -1 and wraps to 4, so
                // button 0 shrinks and button 4 grows.
                int lastIndex = SelecteIndex;
                SelecteIndex--;
                if (SelecteIndex < 0)
                {
                    Debug.Log("超出原始,回到最大值");
                    SelecteIndex = HomeButton.Length - 1;
                }
                TransformRecoveryLocalScale(HomeButton[lastIndex]);
                TransformLocalScaleUp(HomeButton[SelecteIndex]);

                break;
            case GameManager.SceneName.Game:
                Debug.Log("---game---");
                break;
            case GameManager.SceneName.Pause:
                Debug.Log("---pause---");
                break;

        }
    }
    /// <summary>
    /// This mirrors UpControl for the Home list, stepping forward and wrapping past the end to 0.
    /// </summary>
    void DownControl()
    {
        switch (GameManager.CurrentScene)
        {
            case GameManager.SceneName.Home:
                Debug.Log("---home---");
                SelecteIndex++;
                // lastIndex is computed before the wrap, so it is always the old index. Example
                // with 5 buttons at index 4: SelecteIndex becomes 5 and lastIndex 4, then the wrap
                // sets 0, so button 4 shrinks and button 0 grows.
                int lastIndex = SelecteIndex-1;
                if(SelecteIndex >=HomeButton.Length)
                {
                    Debug.Log("超出范围回到原始");
                    SelecteIndex = 0;
                }
                TransformRecoveryLocalScale(HomeButton[lastIndex]);
                TransformLocalScaleUp(HomeButton[SelecteIndex]);
                break;
            case GameManager.SceneName.Game:
                Debug.Log("---game---");
                break;
            case GameManager.SceneName.Pause:
                Debug.Log("---pause---");
                break;

        }
    }
    /// <summary>
    /// Left steps back on the two skin carousels and on the Pause, Finish and Exit dialogs. Each
    /// uses its own static index and button list. Home and Game are not handled here.
    /// </summary>
    void LeftControl()
    {
        switch (GameManager.CurrentScene)
        {
            case GameManager.SceneName.SceneSkin:
                Debug.Log("位置是" + ScreenSelecteIndex);
                int lastIndex = ScreenSelecteIndex;
                ScreenSelecteIndex--;
                if (ScreenSelecteIndex < 0)
                {
                    Debug.Log("超出范围回到原始");
                    // The skin lists are read from static collections via Count, so the wrap uses
                    // each list's size at the moment of the press.
                    ScreenSelecteIndex = SceneSkinCtrl.ScreenButton.Count - 1;
                }
                // The scroll view is moved to the new page before the scale swap. This keeps the
                // carousel position and the enlarged button on the same index.
                UIScrollRect.instance.ChangeToPage(ScreenSelecteIndex);
                TransformRecoveryLocalScale(SceneSkinCtrl.ScreenButton[lastIndex].gameObject);
                TransformLocalScaleUp(SceneSkinCtrl.ScreenButton[ScreenSelecteIndex].gameObject);
                Debug.Log("--right-SceneSkin---");
                break;
            case GameManager.SceneName.BallSkin:

                Debug.Log("位置是" + BallSelecteIndex);
                int lastBallIndex = BallSelecteIndex;

                BallSelecteIndex--;
                if (BallSelecteIndex < 0)
                {
                    Debug.Log("超出范围回到原始");
                    BallSelecteIndex = BallSkinCtrl.BallButton.Count - 1;
                }
                UIScrollRect.instance.ChangeToPage(BallSelecteIndex);
                TransformRecoveryLocalScale(BallSkinCtrl.BallButton[lastBallIndex].gameObject);
                TransformLocalScaleUp(BallSkinCtrl.BallButton[BallSelecteIndex].gameObject);
                Debug.Log("--right-BallSkin---");
                break;
            case GameManager.SceneName.Pause:
                Debug.Log("位置是" + PauseIndex);
                int lastPauseIndex = PauseIndex;

                PauseIndex--;
                if (PauseIndex < 0)
                {
                    Debug.Log("超出范围回到原始");
                    PauseIndex = PauseButton.Length - 1;
                }
                TransformRecoveryLocalScale(PauseButton[lastPauseIndex]);
                TransformLocalScaleUp(PauseButton[PauseIndex]);
                Debug.Log("--right-BallSkin---");
                break;
            case GameManager.SceneName.Finish:
           
                int lastFinishIndex = FinishIndex;

                FinishIndex--;
                if (FinishIndex < 0)
                {
                    Debug.Log("超出范围回到原始");
                    FinishIndex = FinishButton.Length - 1;
                }
                TransformRecoveryLocalScale(FinishButton[lastFinishIndex]);
                TransformLocalScaleUp(FinishButton[FinishIndex]);
                Debug.Log("--right-BallSkin---");
                break;
            case GameManager.SceneName.Exit:
                Debug.Log("位置是" + ExitIndex);
                int lastExitIndex = ExitIndex;

                ExitIndex--;
                if (ExitIndex < 0)
                {
                    Debug.Log("超出范围回到原始");
                    ExitIndex = ExitButton.Length - 1;
                }
                TransformRecoveryLocalScale(ExitButton[lastExitIndex]);
                TransformLocalScaleUp(ExitButton[ExitIndex]);

                break;
        }
    }

    /// <summary>
    /// This mirrors LeftControl: it increments the scene's index, wraps past the end back to 0,
    /// then scrolls where a carousel exists and swaps the highlight.
    /// </summary>
    void RightControl()
    {
        switch (GameManager.CurrentScene)
        {
            case GameManager.SceneName.SceneSkin:
                Debug.Log("位置是" + ScreenSelecteIndex);
                int lastIndex = ScreenSelecteIndex;
     
                ScreenSelecteIndex++;
                // Example with 3 screen buttons at index 2: the index becomes 3 and wraps to 0.
                // The view scrolls to page 0, button 2 shrinks and button 0 grows.
                if (ScreenSelecteIndex >= SceneSkinCtrl.ScreenButton.Count)
                {
                    Debug.Log("超出范围回到原始");
                    ScreenSelecteIndex = 0;
                }
                UIScrollRect.instance.ChangeToPage(ScreenSelecteIndex);
                TransformRecoveryLocalScale(SceneSkinCtrl.ScreenButton[lastIndex].gameObject);
                TransformLocalScaleUp(SceneSkinCtrl.ScreenButton[ScreenSelecteIndex].gameObject);

                Debug.Log("--right-SceneSkin---");
                break;
            case GameManager.SceneName.BallSkin:
                Debug.Log("位置是" + BallSelecteIndex);
                int lastBallIndex = BallSelecteIndex;

                BallSelecteIndex++;
                if (BallSelecteIndex >= BallSkinCtrl.BallButton.Count)
                {
                    Debug.Log("超出范围回到原始");
                    BallSelecteIndex = 0;
                }
                UIScrollRect.instance.ChangeToPage(BallSelecteIndex);
                TransformRecoveryLocalScale(BallSkinCtrl.BallButton[lastBallIndex].gameObject);
                TransformLocalScaleUp(BallSkinCtrl.BallButton[BallSelecteIndex].gameObject);
                Debug.Log("--right-SceneSkin---");
                break;
            case GameManager.SceneName.Pause:
                Debug.Log("位置是" + PauseIndex);
                int lastPauseIndex = PauseIndex;

                PauseIndex++;
                if (PauseIndex >= PauseButton.Length)
                {
                    Debug.Log("超出范围回到原始");
                    PauseIndex = 0;
                }
                TransformRecoveryLocalScale(PauseButton[lastPauseIndex]);
                TransformLocalScaleUp(PauseButton[PauseIndex]);
                Debug.Log("--right-BallSkin---");
                break;
            case GameManager.SceneName.Finish:
                int lastFinishIndex = FinishIndex;

                FinishIndex++;
                if (FinishIndex >= FinishButton.Length)
                {
                    FinishIndex = 0;
                }
                TransformRecoveryLocalScale(FinishButton[lastFinishIndex]);
                TransformLocalScaleUp(FinishButton[FinishIndex]);
                break;
            case GameManager.SceneName.Exit:
                Debug.Log("位置是" + ExitIndex);
                int lastExitIndex = ExitIndex;

                ExitIndex++;
                if (ExitIndex >= ExitButton.Length)
                {
                    Debug.Log("超出范围回到原始");
                    ExitIndex = 0;
                }
                TransformRecoveryLocalScale(ExitButton[lastExitIndex]);
                TransformLocalScaleUp(ExitButton[ExitIndex]);
                break;
        }
    }



    /// <summary>
    /// Back maps to one action per scene: Home opens the Exit dialog, Game pauses, and the two skin
    /// screens return home. The Pause and BuyBall cases do nothing, and scenes without a case, such
    /// as Exit, Finish or Data, ignore back.
    /// </summary>
    void BackControl()
    {
        switch (GameManager.CurrentScene)
        {
            case GameManager.SceneName.Home:
                GameManager.instance.OpenScene(GameManager.SceneName.Exit);
                break;
            case GameManager.SceneName.Game:
                GameCtrl.instance.Pause();   
                Debug.Log("---game---");
                break;
            case GameManager.SceneName.Pause:
                
                break;
            case GameManager.SceneName.BuyBall:
                
                break;
            case GameManager.SceneName.SceneSkin:
                SceneSkinCtrl.instance.Home();
                break;
            case GameManager.SceneName.BallSkin:
                BallSkinCtrl.instance.Home();
                break;
        }
    }

    /// <summary>
    /// Confirm runs the action for the current highlight. Home, Pause, Exit and Finish branch on
    /// their stored index, so that index must match the enlarged button. An index with no matching
    /// check does nothing.
    /// </summary>
    void OkControl()
    {
        Debug.Log(GameManager.CurrentScene + "当前场景是");
        switch (GameManager.CurrentScene)
        {
            case GameManager.SceneName.Home:
                Debug.Log("---home---" + SelecteIndex + GameManager.CurrentScene);
                // The HomeButton array order must line up with these checks: 0 enters the game, 1
                // is mode, 2 is ball skin, 3 is scene skin and 4 opens data.
                if (SelecteIndex == 0)
                {

                    HomeCtrl.instance.EnterGame();
                }
                if (SelecteIndex == 1)
                {
                    HomeCtrl.instance.Mode();
                }
                if (SelecteIndex == 2)
                {
                    HomeCtrl.instance.BallSkin();
                }
                if (SelecteIndex == 3)
                {
                    HomeCtrl.instance.SceneSkin();
                    Debug.Log("SelecteIndex == 3" + HomeCtrl.instance.GetInstanceID());
                }
                if (SelecteIndex == 4)
                {
                    HomeCtrl.instance.OpenData();
                }
                break;
            case GameManager.SceneName.Game:
                Debug.Log("---game---");
                // In Game, confirm makes the ball jump instead of pressing a button.
                BallCtrl.instance.Jump();
                break;
            case GameManager.SceneName.Pause:
                Debug.Log("---pause---");
                if (PauseIndex == 0)
                {
                    PauseCtrl.instance.Continue();
                }
                if (PauseIndex == 1)
                {
                    PauseCtrl.instance.Home();
                }
                break;
            case GameManager.SceneName.BallSkin:
                // After Choose, the carousel is tweened back to the stored index. This keeps the
                // scroll position aligned with the highlighted ball button.
                BallSkinCtrl.instance.Choose();
                UIScrollRect.instance.ChangeToPage(BallSelecteIndex);
                break;
            case GameManager.SceneName.SceneSkin:
                SceneSkinCtrl.instance.Choose();

                UIScrollRect.instance.ChangeToPage(ScreenSelecteIndex);
                break;
            case GameManager.SceneName.Data:
                DataCtrl.instance.Home();
                break;
            case GameManager.SceneName.Teach:
                TeachCtrl.instance.Sure();
                break;
            case GameManager.SceneName.Exit:
                // Index 0 exits and index 1 returns home, so ExitButton must be ordered the same
                // way. Finish below follows the same rule, with 0 for home and 1 for restart.
                if (ExitIndex == 0)
                {
                    ExitControl.instance.Exit();
                }
                if (ExitIndex == 1)
                {
                    ExitControl.instance.Home();
                }
                Debug.Log("--退出本游戏---");
                break;
            case GameManager.SceneName.Finish:
                if (FinishIndex == 0)
                {
                    FinishCtrl.instance.Home();
                }
                if (FinishIndex == 1)
                {
                    FinishCtrl.instance.Restart();
                }
                break;
        }
    }
}
