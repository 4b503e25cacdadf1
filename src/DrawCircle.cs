/*
 * Keeps one shared range indicator for towers and one each for heal and other skill ranges. Each
 * is created lazily from a Resources prefab, then moved, scaled and toggled rather than recreated.
 * Skill circles are tinted through their shared material, so the tint reaches every renderer that
 * uses that material.
 */
using UnityEngine;

public class DrawCircle {
    static GameObject towerCircle = null;
    public static GameObject skillCircle = null;
    static Material skillCircleMat = null;
    public static GameObject skillCircleHeal = null;
    static Material skillCircleHealMat = null;
    static Color colorWhite = new Color(1, 1, 1, 0.5f);
    static Color colorRed = new Color(1, 0, 0, 0.3f);

    static int towerCircleId = 0;
    static int skillCircleId = 0;

    public static int DrawTowerCircle(Transform parent, float radius, Vector3 center) {
        // The id is incremented on every draw, so only the latest caller's id can hide the circle.
        towerCircleId++;

        //初始化
        if (towerCircle == null) {
            towerCircle = CreateCircle(parent, center, ECircleType.HeroRange);
        }

        towerCircle.transform.parent = parent;
        towerCircle.transform.position = center;
        // Local scale is twice the radius on x and y, so radius 3 gives scale (6, 6, 1).
        towerCircle.transform.localScale = new Vector3(2 * radius, 2 * radius, 1);
        towerCircle.SetActive(true);
        return towerCircleId;
    }

    public static void HideTowerCircle(int id) {
        if (null != towerCircle && towerCircleId == id) {
            towerCircle.SetActive(false);
        }
    }

    public static int DrawSkillCircle(Transform parent, float radius, Vector3 center, ECircleType type) {
        GameObject circle = null;
        Material mat = null;
        if (type == ECircleType.HealRange) {
            if (skillCircleHeal == null) {
                skillCircleHeal = CreateCircle(parent, center, type);

                skillCircleHeal.transform.parent = parent;
                MUtils.SetAllChildLayer(skillCircleHeal.transform, LayerMask.NameToLayer("Effect"));

                skillCircleHealMat = skillCircleHeal.GetComponent<Renderer>().sharedMaterial;
            }
            circle = skillCircleHeal;
            mat = skillCircleHealMat;
        } else {
            if (skillCircle == null) {
                skillCircle = CreateCircle(parent, center, type);

                skillCircle.transform.parent = parent;
                MUtils.SetAllChildLayer(skillCircle.transform, LayerMask.NameToLayer("Effect"));

                skillCircleMat = skillCircle.GetComponent<Renderer>().sharedMaterial;
            }
            circle = skillCircle;
            mat = skillCircleMat;
        }
        if (circle != null) {
            circle.transform.position = center;
            circle.transform.localScale = new Vector3(2 * radius, 2 * radius, 1);

            if (!circle.activeSelf) {
                circle.SetActive(true);
                // The skill id advances only when a hidden circle is shown again, not on every
                // reposition during a drag.
                skillCircleId ++;
            }
            if (mat != null) {
                // Forbidden casts get the translucent red tint, and every other type gets
                // translucent white.
                if (type == ECircleType.SkillRangeForbid) {
                    mat.SetColor("_TintColor", colorRed);
                } else {
                    mat.SetColor("_TintColor", colorWhite);
                }
            }
        }

        return skillCircleId;
    }

    public static void HideSkillCircle() {
        if (skillCircle != null) {
            skillCircle.SetActive(false);
        }
        if (skillCircleHeal != null) {
            skillCircleHeal.SetActive(false);
        }
    }
    public static bool HasSkillCircle() {
        if (skillCircle != null && skillCircle.activeSelf) {
            return true;
        }
        if (skillCircleHeal != null && skillCircleHeal.activeSelf) {
            return true;
        }
        return false;
    }

    //本可以创建时复制，但不能引入更多的引用，故重新创建
    static GameObject CreateCircle(Transform parent, Vector3 center, ECircleType type) {
        GameObject circlePrefab = null;
        // HeroRange maps to the tower prefab and HealRange to the heal prefab. Any other type,
        // including SkillRange and SkillRangeForbid, uses the shared skill prefab.
        switch (type) {
            case ECircleType.HeroRange:
                circlePrefab = Resources.Load("TowerCircle") as GameObject;
                break;
            case ECircleType.HealRange:
                circlePrefab = Resources.Load("SkillCircleHeal") as GameObject;
                break;
            default:
                circlePrefab = Resources.Load("SkillCircle") as GameObject;
                break;
        }
        if (null != circlePrefab) {
            GameObject go = GameObject.Instantiate(circlePrefab) as GameObject;
            // The new circle takes the parent's layer, and DrawSkillCircle then moves skill
            // circles to the Effect layer. Returns null when the prefab fails to load.
            go.layer = parent.gameObject.layer;
            return go;
        }
        return null;
    }
}
