/*
 * Runs the main HUD: Init binds images and text, registers this component with Manager as MainUI
 * and starts the moon cycle. One of nine moon images is opaque at a time, and a self-restarting
 * coroutine moves that step from 0 to 8 and back, reporting each one through Manager.MoonChanged.
 * The HUD also shows a one-colour item slot with a count, and shows or hides the pause menu for
 * PlayerMovement.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UIMain : UIBase
{

    enum Buttons
    {
        GoToCheckPoint,
        Restart,
        Exit
    }

    enum GameObjects
    {
        Menu,
    }

    enum Images
    {
        Moon,
        GageBlack,
        ItemSlot,
        Moon00, Moon01, Moon02, Moon03, Moon04, Moon05, Moon06, Moon07, Moon08
    }

    enum Texts
    {
        ItemCount,
    }

    const float WaitLongSeconds = 9.0f;
    const float WaitShortSeconds = 3.0f;

    /// <summary>
    /// Set in the inspector; Init binds only Images and Texts, so Bind does not fill these.
    /// </summary>
    public Button _restart;
    public Button _exit;
    public GameObject _menu;

    Image _moonImage;
    Image _gageBlack;
    Image _itemSlot;
    TextMeshProUGUI _itemCountText;

    GameItemState _itemState;

    int _itemCount = 0;
    int _moonStep = 0;
    float _moonLengthGap;
    List<Image> _moons = null; // 달 오브젝트 정렬 순으로 9개 존재

    bool _isMoonForward = true;
    float _moonAlpha = 0.3f;

    public override bool Init()
    {
        if (!base.Init())
            return false;

        BindImage(typeof(Images));
        BindText(typeof(Texts));

        _moonImage = GetImage((int)Images.Moon);
        _gageBlack = GetImage((int)Images.GageBlack);
        _itemSlot = GetImage((int)Images.ItemSlot);

        _itemCountText = GetText((int)Texts.ItemCount);

        Manager.Instance.MainUI = this;

        var moonSegment = 4f;
        _moonLengthGap = 1720f / moonSegment;

        InitMoon();

        return true;
    }

    void InitMoon()
    {
        _moons = new List<Image>() { GetImage((int)Images.Moon00), GetImage((int)Images.Moon01), GetImage((int)Images.Moon02), GetImage((int)Images.Moon03), GetImage((int)Images.Moon04), GetImage((int)Images.Moon05), GetImage((int)Images.Moon06), GetImage((int)Images.Moon07), GetImage((int)Images.Moon08) };
        // Step 0 keeps its authored colour, and the rest start dimmed to alpha 0.3.
        for(var i = 0; i < _moons.Count; i++)
        {
            if(i != 0)
                _moons[i].color = new Color(1f, 1f, 1f, _moonAlpha);
        }

        StartCoroutine(CoMoveMoon());
    }

    IEnumerator CoMoveMoon()
    {
        // Waits 9 s at steps 0, 4 and 8 and 3 s elsewhere, so a pass from 0 to 8 takes
        // 9+3+3+3+9+3+3+3 = 36 s.
        yield return ((_moonStep == 0 || _moonStep == 4 || _moonStep == 8) ? new WaitForSeconds(WaitLongSeconds) : new WaitForSeconds(WaitShortSeconds)); // 보름달, 반달, 초승달일 때 비교적 더 길게 대기

        var targetIndex = _isMoonForward ? _moonStep + 1 : _moonStep - 1;

        _moons[_moonStep].color = new Color(1f, 1f, 1f, _moonAlpha); // 알파값 변경
        _moons[targetIndex].color = new Color(1f, 1f, 1f, 1f);

        // Stage must be registered in Manager by the first step change, since MoonChanged calls it
        // directly.
        Manager.Instance.MoonChanged(targetIndex);

        _moonStep = targetIndex;

        // Turning around at 8 and at 0 keeps targetIndex within the nine moons.
        if (_moonStep >= 8)
            _isMoonForward = false;
        else if (_moonStep <= 0)
            _isMoonForward = true;

        // Each run starts a fresh copy and then ends, so the cycle repeats until this component's
        // coroutines stop.
        StartCoroutine(CoMoveMoon());
    }

    // One slot: an item of the slot's colour adds one, another colour takes the slot with a count of 1.
    public void SetItem(GameItemColor color)
    {
        // Any colour other than White counts as Black. Example: White, White, Black shows 1, then
        // 2, then 1 on a black slot.
        GameItemState state = color == GameItemColor.White ? GameItemState.White : GameItemState.Black;
        if (_itemState == state)
        {
            _itemCount++;
        }
        else
        {
            _itemState = state;
            _itemCount = 1;
        }

        _itemSlot.color = color == GameItemColor.White ? Color.white : Color.black;
        _itemCountText.text = _itemCount.ToString();
    }

    //메뉴 버튼 활성화
    public void AwakeButtons()
    {
        // Called from PlayerMovement.Paused; the activeSelf checks make repeat calls harmless.
        if (!_menu.activeSelf)
        {
            _menu.SetActive(true);
        }

        if (!_restart.gameObject.activeSelf)
        {
            _restart.gameObject.SetActive(true);
        }

        if (!_exit.gameObject.activeSelf)
        {
            _exit.gameObject.SetActive(true);
        }
    }

    //메뉴 버튼 비활성화
    public void DisableButtons()
    {
        if (_menu.activeSelf)
        {
            _menu.SetActive(false);
        }

        if (_restart.gameObject.activeSelf)
        {
            _restart.gameObject.SetActive(false);
        }

        if (_exit.gameObject.activeSelf)
        {
            _exit.gameObject.SetActive(false);
        }
    }
}
