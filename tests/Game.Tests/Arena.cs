// Enemies and bosses as a scene would set them up: points around the player, prefabs with the
// components their class takes from them, a shoot with three guns, an HP slider.
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;

public static class Arena
{
    /// <summary>
    /// The unit is built inactive on layer Player2 with an Animator, a kinematic Rigidbody2D, a 1
    /// by 1 box and a Shoot of eight guns, built with 0, 15 and so on up to 105. Its class fields
    /// are then filled before SetActive(true), so its start-up sees them.
    /// </summary>
    public static AI Spawn(Type type, Vector2 at, Vector2 player)
    {
        GameObject prefabs = Scenes.Prefabs(null);
        GameObject go = new GameObject(type.Name);
        go.SetActive(false);
        go.transform.position = at;
        go.layer = LayerMask.NameToLayer("Player2");
        go.AddComponent<Animator>();
        go.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
        Scenes.Box(go, 1f, 1f, false);
        Gun[] guns = new Gun[8];
        for (int i = 0; i < guns.Length; i++)
        {
            guns[i] = Scenes.Gun(prefabs, go, 15 * i);
        }
        go.AddComponent<Shoot>().guns = guns;
        AI ai = (AI)Add(go, type);
        Fill(ai, prefabs, player);
        go.SetActive(true);
        return ai;
    }

    static Component Add(GameObject go, Type type)
    {
        // The type is known only at run time, so the generic AddComponent<T> is closed over it
        // through reflection.
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(go, null);
    }

    /// <summary>
    /// Unit and AI defaults are set first. Then each public instance field declared by a game type
    /// other than Unit or AI is filled by Value. Fields whose type Value does not handle return
    /// null and are left as they are.
    /// </summary>
    static void Fill(Component c, GameObject prefabs, Vector2 player)
    {
        if (c is Unit unit)
        {
            unit.MaximumHP = 100;
            unit.moveSpeed = 5f;
            unit.hpSlider = Scenes.Slider("HpSlider", prefabs);
        }
        if (c is BulletPath path)
        {
            path.moveSpeed = 10f;
        }
        if (c is AI ai)
        {
            ai.attackSpeed = new float[] { 1f, 1f, 1f };
        }
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.DeclaringType.Assembly != typeof(AI).Assembly || f.DeclaringType == typeof(Unit) || f.DeclaringType == typeof(AI))
            {
                continue;
            }
            Type t = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
            object first = Value(c, f, t, 0, prefabs, player);
            if (first == null)
            {
                continue;
            }
            // Array fields get 8 elements, each built with its own index i; single fields use only
            // element 0.
            Array values = Array.CreateInstance(t, f.FieldType.IsArray ? 8 : 1);
            values.SetValue(first, 0);
            for (int i = 1; i < values.Length; i++)
            {
                values.SetValue(Value(c, f, t, i, prefabs, player), i);
            }
            f.SetValue(c, f.FieldType.IsArray ? values : first);
        }
    }

    static object Value(Component owner, FieldInfo f, Type t, int i, GameObject prefabs, Vector2 player)
    {
        if (t == typeof(Transform))
        {
            // Point i lies at player.x - 6 + 2i, alternating between player.y and one above it.
            // Point 0 is at (-6, 0) from the player, point 1 at (-4, 1) and point 7 at (8, 1).
            return Scenes.Obj(f.Name + i, null, player.x - 6f + 2f * i, player.y + i % 2).transform;
        }
        if (t == typeof(AudioClip))
        {
            return new AudioClip(f.Name + i, 1f);
        }
        if (t == typeof(Vector2))
        {
            return f.Name == "FacingV2" ? new Vector2() : new Vector2(6f, 0f);
        }
        if (t == typeof(int) && f.Name.StartsWith("Patrol"))
        {
            return 10;
        }
        // Object fields get a new object under the prefabs, carrying an Animator, a Rigidbody2D, a
        // one-gun Shoot and any bullet classes Bullets names. A component of the field's type is
        // added and filled recursively, so AIEmperor's HangedMan becomes a fully filled
        // AIHangedMan.
        if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
        {
            GameObject go = Scenes.Obj(f.Name + i, prefabs);
            go.AddComponent<Animator>();
            go.AddComponent<Rigidbody2D>();
            go.AddComponent<Shoot>().guns = new Gun[] { Scenes.Gun(prefabs, go, 0) };
            foreach (Type bullet in Bullets(owner.GetType().Name + "." + f.Name, i))
            {
                Fill(Add(go, bullet), prefabs, player);
            }
            if (t == typeof(GameObject) || t == typeof(Shoot))
            {
                return t == typeof(Shoot) ? (object)go.GetComponent<Shoot>() : go;
            }
            Component c = Add(go, t);
            Fill(c, prefabs, player);
            return c;
        }
        return null;
    }

    // What a class takes from the objects it instantiates.
    static Type[] Bullets(string field, int i)
    {
        switch (field)
        {
            case "AIKnightMan.bullet":
                return new[] { typeof(BulletKnightMan) };
            case "AIGyroMan.bullet":
                // Element 0 of AIGyroMan's bullet array gets BulletGyroMan; the other seven get
                // BulletGyroMan1.
                return new[] { i == 0 ? typeof(BulletGyroMan) : typeof(BulletGyroMan1) };
            case "AIChipDaleCat.attackBullet":
                return new[] { typeof(BulletChipDaleCat) };
            case "AIEmperor.HangedMan":
                return new[] { typeof(AIHangedMan) };
            default:
                return new Type[0];
        }
    }
}
