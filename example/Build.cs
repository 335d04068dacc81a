using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Small helpers the scene and prefab builders share: they stand in for what the Inspector holds.
/// </summary>
public static class Build
{
    public static GameObject Obj(string pName, Transform pParent, float pX = 0, float pY = 0)
    {
        GameObject _obj = new GameObject(pName);
        if (pParent != null) _obj.transform.SetParent(pParent);
        _obj.transform.localPosition = new Vector3(pX, pY, 0);
        return _obj;
    }

    public static GameObject Hidden(GameObject pObj)
    {
        pObj.SetActive(false);
        return pObj;
    }

    /// <summary>
    /// Adds the script and gives each of its empty art and sound fields a blank placeholder.
    /// </summary>
    public static T Add<T>(GameObject pObj) where T : Component
    {
        T _comp = pObj.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public)) {
            if (f.GetValue(_comp) != null) continue;
            if (f.FieldType == typeof(Sprite)) f.SetValue(_comp, new Sprite { name = f.Name });
            if (f.FieldType == typeof(AudioClip)) f.SetValue(_comp, new AudioClip { name = f.Name });
        }
        return _comp;
    }

    public static T Add<T>(string pName, Transform pParent, float pX = 0, float pY = 0) where T : Component
    {
        return Add<T>(Obj(pName, pParent, pX, pY));
    }

    public static Sprite[] Sprites(string pName, int pCount)
    {
        Sprite[] _arr = new Sprite[pCount];
        for (int i = 0; i < pCount; i++) _arr[i] = new Sprite { name = pName + "_" + i };
        return _arr;
    }

    public static AudioClip[] Clips(int pCount)
    {
        AudioClip[] _arr = new AudioClip[pCount];
        for (int i = 0; i < pCount; i++) _arr[i] = new AudioClip();
        return _arr;
    }

    public static Text Label(string pName, Transform pParent, string pText = "")
    {
        Text _txt = Obj(pName, pParent).AddComponent<Text>();
        _txt.text = pText;
        return _txt;
    }

    /// <summary>
    /// A button with its image; pClick is what the Inspector wires.
    /// </summary>
    public static Button Button(string pName, Transform pParent, UnityAction pClick = null)
    {
        GameObject _obj = Obj(pName, pParent);
        _obj.AddComponent<Image>();
        Button _bu = _obj.AddComponent<Button>();
        if (pClick != null) _bu.onClick.AddListener(pClick);
        return _bu;
    }

    // The same, with its caption in a child Text named after it.
    public static Button Button(string pName, Transform pParent, string pCaption, out Text pText, UnityAction pClick = null)
    {
        Button _bu = Button(pName, pParent, pClick);
        pText = Label(pName + "_Text", _bu.transform, pCaption);
        return _bu;
    }

    /// <summary>
    /// An object that hides itself again after pSeconds, through the project's own TheTimeLife.
    /// </summary>
    public static GameObject Timed(GameObject pObj, float pSeconds)
    {
        TheTimeLife _life = pObj.AddComponent<TheTimeLife>();
        _life.m_eType = TheTimeLife.TYPE.Actice;
        _life.m_fTimeLife = pSeconds;
        return pObj;
    }

    /// <summary>
    /// A particle effect that deactivates itself once its particles are done.
    /// </summary>
    public static GameObject Particles(string pName, Transform pParent, bool pThreadFix)
    {
        GameObject _obj = Obj(pName, pParent);
        _obj.AddComponent<ParticleSystem>().duration = 0.5f;
        _obj.AddComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
        if (pThreadFix) _obj.AddComponent<CFX_ShurikenThreadFix>();
        return _obj;
    }

    public static T Collider<T>(GameObject pObj, bool pTrigger) where T : Collider2D
    {
        T _col = pObj.AddComponent<T>();
        _col.isTrigger = pTrigger;
        return _col;
    }
}
