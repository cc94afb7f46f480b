// Stand-in for the bought vp_ FPS framework: the player's HUD, crosshair, event handler and weapon
// handler, with only the members that the scripts call. The player carries the named weapons that
// its prefab gives.
using System;
using UnityEngine;

/// <summary>Shows the selected weapon's name.</summary>
public class vp_SimpleHUD : MonoBehaviour
{
    void OnGUI() => GUI.Box(new Rect(1100, 420, 150, 60), GetComponent<vp_FPPlayerEventHandler>().CurrentWeaponName.Get());
}

public class vp_SimpleCrosshair : MonoBehaviour
{
    void OnGUI() => GUI.Box(new Rect(630, 390, 20, 20), "+");
}

/// <summary>A value that the player's handler gives when asked.</summary>
public class vp_Value<V>
{
    public Func<V> Get;
}

/// <summary>An action that the player's handler tries; it tells whether it was done.</summary>
public class vp_Attempt
{
    public Func<bool> Try;
}

public class vp_FPPlayerEventHandler : MonoBehaviour
{
    vp_FPWeaponHandler Weapons => GetComponent<vp_FPWeaponHandler>();

    public vp_Value<string> CurrentWeaponName => new vp_Value<string> { Get = () => Weapons.Weapons[Weapons.CurrentWeapon] };

    public vp_Attempt SetNextWeapon => new vp_Attempt
    {
        Try = () =>
        {
            Weapons.CurrentWeapon = (Weapons.CurrentWeapon + 1) % Weapons.Weapons.Length;
            return true;
        }
    };
}

public class vp_FPWeaponHandler : MonoBehaviour
{
    /// <summary>The names of the weapons that the player carries; the prefab gives them.</summary>
    public string[] Weapons;
    public int CurrentWeapon;

    public bool ReloadWeapon()
    {
        Console.WriteLine("Reloaded the " + Weapons[CurrentWeapon]);
        return true;
    }
}
