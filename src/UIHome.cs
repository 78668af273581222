/*
 * On Init, binds the children named in the Images enum, caches four of them and registers this
 * component as Manager.HomeUI.
 */
using Unity;
using UnityEngine;
using UnityEngine.UI;

public class UIHome : UIBase
{
    enum Images
    {
        Moon,
        Object,
        GageLeft,
        GageRight,
        BlackMeter,
    }

    Image _object;
    Image _gageLeft;
    Image _gageRight;
    Image _blackMeter;

    public override bool Init()
    {
        // False means Init already ran, so the binding is skipped.
        if (!base.Init())
            return false;

        BindImage(typeof(Images));

        _object = GetImage((int)Images.Object);
        _gageLeft = GetImage((int)Images.GageLeft);
        _gageRight = GetImage((int)Images.GageRight);
        _blackMeter = GetImage((int)Images.BlackMeter);

        Manager.Instance.HomeUI = this;

        return true;
    }

    public void Change()
    {

    }
}
