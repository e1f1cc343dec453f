/*
 * Keeps one lazily created instance of each kind of range indicator in static fields: tower
 * circles, the skill circle, the heal circle, the direction line, the hero range and the sector.
 * Each call reuses that instance by reparenting, moving, scaling and toggling it. CreateCircle
 * loads the prefab for a type from Resources and copies the parent's layer onto every object in
 * it. Tower circles return an id token so that a hide only works for the latest draw, and the
 * skill circle's material is retinted on each call.
 */
using System;
using UnityEngine;

public class DrawCircle
{
	private static GameObject towerCircle = null;

	private static GameObject towerCircleMelee = null;

	/// <summary>
	/// Shared by both tower circles; every draw increments it and returns it as the token for
	/// HideTowerCircle.
	/// </summary>
	private static int towerCircleId = 0;

	private static GameObject heroSkillRange = null;

	public static GameObject skillSector = null;

	private static Mesh skillSectorMesh = null;

	public static GameObject skillCircle = null;

	public static GameObject skillCircleHeal = null;

	private static int skillCircleId = 0;

	private static GameObject skillDirectionLineObj = null;

	private static Material skillCircleMat = null;

	private static Material skillCircleHealMat = null;

	private static Color colorWhite = new Color(1f, 1f, 1f, 0.5f);

	private static Color colorRed = new Color(1f, 0f, 0f, 0.3f);

	/// <summary>
	/// Scale is twice the radius on all axes, so a radius of 150 gives 300.
	/// </summary>
	public static int DrawTowerCircleMelee(Transform parent, float radius, Vector3 center)
	{
		DrawCircle.towerCircleId++;
		if (DrawCircle.towerCircleMelee == null)
		{
			DrawCircle.towerCircleMelee = DrawCircle.CreateCircle(parent, ECircleType.HeroMoveRange);
		}
		DrawCircle.towerCircleMelee.transform.parent = parent;
		DrawCircle.towerCircleMelee.transform.position = center;
		DrawCircle.towerCircleMelee.transform.localScale = new Vector3(2f * radius, 2f * radius, 2f * radius);
		DrawCircle.towerCircleMelee.SetActive(true);
		return DrawCircle.towerCircleId;
	}

	public static int DrawTowerCircle(Transform parent, float radius, Vector3 center)
	{
		DrawCircle.towerCircleId++;
		if (DrawCircle.towerCircle == null)
		{
			DrawCircle.towerCircle = DrawCircle.CreateCircle(parent, ECircleType.HeroAttackRange);
		}
		DrawCircle.towerCircle.transform.parent = parent;
		DrawCircle.towerCircle.transform.position = center;
		DrawCircle.towerCircle.transform.localScale = new Vector3(2f * radius, 2f * radius, 2f * radius);
		DrawCircle.towerCircle.SetActive(true);
		return DrawCircle.towerCircleId;
	}

	public static void HideTowerCircle(int id)
	{
		// An id from an earlier draw does nothing, so it cannot hide a circle that another caller
		// has drawn since; a matching id hides both tower circles.
		if (DrawCircle.towerCircleId == id)
		{
			if (DrawCircle.towerCircle != null && DrawCircle.towerCircle.activeInHierarchy)
			{
				DrawCircle.towerCircle.SetActive(false);
			}
			if (DrawCircle.towerCircleMelee != null && DrawCircle.towerCircleMelee.activeInHierarchy)
			{
				DrawCircle.towerCircleMelee.SetActive(false);
			}
		}
	}

	public static GameObject DrawSkillCircle(Transform parent, float radius, Vector3 center, ECircleType type)
	{
		GameObject circle = null;
		Material material = null;
		// Heal circles use their own object. Every other type shares skillCircle, whose prefab is
		// chosen by the type of its first call; later calls only retint it.
		if (type == ECircleType.HealRange)
		{
			if (DrawCircle.skillCircleHeal == null)
			{
				DrawCircle.skillCircleHeal = DrawCircle.CreateCircle(parent, type);
				DrawCircle.skillCircleHeal.transform.parent = parent;
				MUtils.SetAllChildLayer(DrawCircle.skillCircleHeal.transform, LayerMask.NameToLayer("Effect"));
				DrawCircle.skillCircleHealMat = DrawCircle.skillCircleHeal.GetComponent<Renderer>().sharedMaterial;
			}
			circle = DrawCircle.skillCircleHeal;
			material = DrawCircle.skillCircleHealMat;
		}
		else
		{
			if (DrawCircle.skillCircle == null)
			{
				DrawCircle.skillCircle = DrawCircle.CreateCircle(parent, type);
				DrawCircle.skillCircle.transform.parent = parent;
				MUtils.SetAllChildLayer(DrawCircle.skillCircle.transform, LayerMask.NameToLayer("Effect"));
				Renderer circleRenderer = DrawCircle.skillCircle.GetComponent<Renderer>();
				if (circleRenderer != null)
				{
					DrawCircle.skillCircleMat = circleRenderer.sharedMaterial;
				}
			}
			circle = DrawCircle.skillCircle;
			material = DrawCircle.skillCircleMat;
		}
		if (circle != null)
		{
			circle.transform.position = center;
			// Lifted 20 units along the parent's local y above the center.
			circle.transform.localPosition += new Vector3(0f, 20f, 0f);
			circle.transform.localScale = new Vector3(2f * radius, 2f * radius, 2f * radius);
			if (!circle.activeSelf)
			{
				circle.SetActive(true);
				// Counts only hidden-to-shown changes; redrawing a circle that is already visible
				// leaves the count unchanged.
				DrawCircle.skillCircleId++;
			}
			if (material != null)
			{
				// SetColor on the shared material changes every renderer that uses it.
				if (type == ECircleType.SkillRangeForbid)
				{
					material.SetColor("_TintColor", DrawCircle.colorRed);
				}
				else
				{
					material.SetColor("_TintColor", DrawCircle.colorWhite);
				}
			}
		}
		return circle;
	}

	public static void HideSkillCircle()
	{
		if (DrawCircle.skillCircle != null)
		{
			DrawCircle.skillCircle.SetActive(false);
		}
		if (DrawCircle.skillCircleHeal != null)
		{
			DrawCircle.skillCircleHeal.SetActive(false);
		}
	}

	public static bool HasSkillCircle()
	{
		return (DrawCircle.skillCircle != null && DrawCircle.skillCircle.activeSelf) || (DrawCircle.skillCircleHeal != null && DrawCircle.skillCircleHeal.activeSelf);
	}

	/// <summary>
	/// Returns null when the prefab is not found. Otherwise parent only supplies the layer, so
	/// callers set the transform parent themselves, and parent must be non-null.
	/// </summary>
	private static GameObject CreateCircle(Transform parent, ECircleType type)
	{
		GameObject prefab = null;
		switch (type)
		{
		case ECircleType.HeroMoveRange:
			prefab = (Resources.Load("TowerCircleMelee") as GameObject);
			break;
		case ECircleType.HeroAttackRange:
			prefab = (Resources.Load("TowerCircle") as GameObject);
			break;
		case ECircleType.HealRange:
			prefab = (Resources.Load("SkillCircleHeal") as GameObject);
			break;
		case ECircleType.SkillRangeLine:
			prefab = (Resources.Load("SkillRangeLineObj") as GameObject);
			break;
		case ECircleType.HeroSkillRange:
			prefab = (Resources.Load("HeroSkillRange") as GameObject);
			break;
		case ECircleType.SkillRangeSector:
			prefab = (Resources.Load("HeroSkillSector") as GameObject);
			break;
		default:
			prefab = (Resources.Load("SkillCircle") as GameObject);
			break;
		}
		if (null != prefab)
		{
			GameObject circle = UnityEngine.Object.Instantiate<GameObject>(prefab);
			// GetComponentsInChildren includes the root, so the root's layer changes as well.
			Transform[] children = circle.GetComponentsInChildren<Transform>();
			for (int i = 0; i < children.Length; i++)
			{
				Transform child = children[i];
				child.gameObject.layer = parent.gameObject.layer;
			}
			return circle;
		}
		return null;
	}

	public static GameObject DrawSkillRangeLine(Transform parent, Vector3 center, int _long, int wide)
	{
		if (DrawCircle.skillDirectionLineObj == null)
		{
			DrawCircle.skillDirectionLineObj = DrawCircle.CreateCircle(parent, ECircleType.SkillRangeLine);
		}
		DrawCircle.skillDirectionLineObj.transform.parent = parent;
		// Length goes to x and width to y, and z is flattened to 0.
		DrawCircle.skillDirectionLineObj.transform.localScale = new Vector3(_long, wide, 0f);
		DrawCircle.skillDirectionLineObj.transform.position = center;
		DrawCircle.skillDirectionLineObj.SetActive(true);
		return DrawCircle.skillDirectionLineObj;
	}

	public static GameObject DrawHeroSkillRange(Transform parent, float radius, Vector3 center)
	{
		if (DrawCircle.heroSkillRange == null)
		{
			DrawCircle.heroSkillRange = DrawCircle.CreateCircle(parent, ECircleType.HeroSkillRange);
		}
		DrawCircle.heroSkillRange.SetActive(true);
		DrawCircle.heroSkillRange.transform.parent = parent;
		DrawCircle.heroSkillRange.transform.localScale = new Vector3(radius * 2f, radius * 2f, 0f);
		DrawCircle.heroSkillRange.transform.position = center;
		return DrawCircle.heroSkillRange;
	}

	public static void HideHeroSkillRange()
	{
		if (DrawCircle.heroSkillRange != null)
		{
			DrawCircle.heroSkillRange.SetActive(false);
		}
	}

	public static GameObject DrawHeroSkillSector(Transform parent, Vector3 center, float maxRadius, float minRadius, float maxAngleDegree, int minAngleDegree)
	{
		if (DrawCircle.skillSector == null)
		{
			DrawCircle.skillSector = DrawCircle.CreateCircle(parent, ECircleType.SkillRangeSector);
		}
		MeshFilter meshFilter = DrawCircle.skillSector.GetComponent<MeshFilter>();
		// A new mesh is built on each call, and the previous one is destroyed unless it is the
		// same object, so only one sector mesh stays alive.
		Mesh mesh = Singleton<SectorMeshCreator>.Instance.CreateMesh(maxRadius, minRadius, maxAngleDegree, minAngleDegree, 10, 1000, 1000);
		if (meshFilter != null && mesh != null)
		{
			if (DrawCircle.skillSectorMesh != null && DrawCircle.skillSectorMesh != mesh)
			{
				UnityEngine.Object.Destroy(DrawCircle.skillSectorMesh);
			}
			DrawCircle.skillSectorMesh = mesh;
			meshFilter.mesh = mesh;
			// The material is loaded and set as the only material on every call.
			Material material = Resources.Load<Material>("Effect/Materials/Scene/TowerCircle");
			if (material != null)
			{
				Renderer sectorRenderer = DrawCircle.skillSector.GetComponent<Renderer>();
				if (sectorRenderer != null)
				{
					sectorRenderer.materials = new Material[]
					{
						material
					};
				}
			}
		}
		DrawCircle.skillSector.transform.parent = parent;
		DrawCircle.skillSector.transform.position = center;
		DrawCircle.skillSector.SetActive(true);
		return DrawCircle.skillSector;
	}

	public static void HideHeroSkillScetor()
	{
		if (DrawCircle.skillSector != null)
		{
			DrawCircle.skillSector.SetActive(false);
		}
	}
}
