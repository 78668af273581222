/*
 * Base for HUD components. Start calls the virtual Init, which succeeds once per instance, and
 * subclasses bind child objects by enum name. Bind stores one array per component type, indexed by
 * enum value, and the Get helpers read it back using an enum value cast to int.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public partial class UIBase : MonoBehaviour
{
    Dictionary<System.Type, Object[]> _objectDict = new Dictionary<System.Type, Object[]>();

    bool _isInit;

    #region Life Cycle

    void Start()
    {
        Init();
    }

    public virtual bool Init()
    {
        // Returns false on repeat calls; subclasses return early on false, so their binding runs
        // only once.
        if (_isInit)
            return false;

        _isInit = true;

        return _isInit;
    }
    #endregion

    #region Binding

    protected void BindImage(System.Type enumType) { Bind<Image>(enumType); }
    protected void BindText(System.Type enumType) { Bind<TextMeshProUGUI>(enumType); }
    protected void BindButton(System.Type enumType) { Bind<Button>(enumType); }
    protected void BindGameObject(System.Type enumType) { Bind<GameObject>(enumType); }

    protected void Bind<TComponent>(System.Type enumType) where TComponent : UnityEngine.Object
    {
        string[] names = System.Enum.GetNames(enumType);
        Object[] objects = new Object[names.Length];
        // Dictionary.Add throws if this type is already bound, so each component type can be bound
        // once per instance.
        _objectDict.Add(typeof(TComponent), objects);

        for(int i = 0; i < names.Length; i++)
        {
            string name = names[i];

            if (typeof(TComponent) == typeof(GameObject))
                objects[i] = Util.FindChild(gameObject, name);
            else
                objects[i] = Util.FindChild<TComponent>(gameObject, name);

            // A missing child is logged and left null, so the matching Get call returns null.
            if (objects[i] == null)
                Debug.Log($"Failed to bind({name}");
        }
    }
    #endregion

    #region GetObject
    protected Image GetImage(int idx) {  return GetObject<Image>(idx); }
    protected TextMeshProUGUI GetText(int idx) {  return GetObject<TextMeshProUGUI>(idx); }
    protected Button GetButton(int idx) {  return GetObject<Button>(idx); }
    protected GameObject GetGameObject(int idx) {  return GetObject<GameObject>(idx); }

    protected T GetObject<T>(int idx) where T : UnityEngine.Object
    {
        Object[] objects = null;
        if (_objectDict.TryGetValue(typeof(T), out objects) == false)
            return null;

        // idx is an enum value cast to int. It matches the array position while the enum keeps the
        // default values 0..n-1, and a larger idx throws.
        return objects[idx] as T;
    }

    #endregion
}
