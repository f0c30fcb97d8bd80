// The host's part: builds, in code, the objects that each scene of the game would hold.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Host.LoadLevel builds only the names in this table, so any other level name is reported as
	/// not in this build and leaves the scene as it is.
	/// </summary>
	public static readonly Dictionary<string, Action> All = new Dictionary<string, Action>
	{
		["Menu"] = Menu, ["Shop"] = Shop, ["Settings"] = Settings, ["GamePlay"] = GamePlay,
	};

	public static void Load(string level)
	{
		// The table is handed to the host before loading, so levels that scripts request later
		// through Application.LoadLevel can be built at the end of their frame.
		Host.levels = All;
		Host.LoadLevel(level);
	}

	static GameObject Thing(string name, float x = 0, float y = 0, float z = 0, bool active = true)
	{
		// The GameObject constructor already adds the object to Host.objects, so everything made
		// here is in the scene.
		var thing = new GameObject(name);
		thing.transform.position = new Vector3(x, y, z);
		thing.SetActive(active);
		return thing;
	}

	// As a scene file would, gives each empty style, texture and clip field one named after it.
	static T Named<T>(T script) where T : MonoBehaviour
	{
		foreach (var field in script.GetType().GetFields())
		{
			// GetFields returns only public fields; a field of any other type gets null and is
			// left alone.
			object named = field.FieldType == typeof(GUIStyle) ? new GUIStyle { name = field.Name }
				: field.FieldType == typeof(Texture) ? new Texture { name = field.Name }
				: field.FieldType == typeof(AudioClip) ? new AudioClip { name = field.Name } : null;
			// A field already set in the script's initializer keeps its value. The names given
			// here are what the GUI stub prints, so tests can match entries such as "button
			// playstyle".
			if (named != null && field.GetValue(script) == null) field.SetValue(script, named);
		}
		return script;
	}

	static void WithAudio(string name, MonoBehaviour script)
	{
		var thing = Thing(name);
		// The AudioSource goes on first, so it is already on the object when AddComponent sends
		// the script Awake.
		thing.AddComponent(new AudioSource());
		thing.AddComponent(Named(script));
	}

	// The camera starts behind point1; the flight turns right, climbs and turns back left.
	static void Menu()
	{
		var points = new Transform[5];
		// Each row is x, y, z of point1 to point5: the height goes 5, 5, 9, 9, 6 and z runs from 0
		// out to 75.
		float[,] at = { { 0, 5, 0 }, { 15, 5, 15 }, { 15, 9, 40 }, { 0, 9, 60 }, { -15, 6, 75 } };
		for (int i = 0; i < 5; i++) points[i] = Thing($"point{i + 1}", at[i, 0], at[i, 1], at[i, 2]).transform;
		// The camera starts at z = -15, 15 units behind point1 at the same height.
		Thing("Camera", 0, 5, -15).AddComponent(Named(new Menu_Animation
		{
			point1 = points[0], point2 = points[1], point3 = points[2], point4 = points[3], point5 = points[4],
			point2dog1 = Thing("point2dog1", 18, 0, 17), point2dog2 = Thing("point2dog2", 13, 0, 18),
			point3dog1 = Thing("point3dog1", 18, 0, 42), point3dog2 = Thing("point3dog2", 12, 0, 43), point3dog3 = Thing("point3dog3", 15, 0, 45),
			point4zombie1 = Thing("point4zombie1", 3, 0, 63), point4zombie2 = Thing("point4zombie2", -3, 0, 63),
			point4zombie3 = Thing("point4zombie3", 2, 0, 66), point4zombie4 = Thing("point4zombie4", -2, 0, 66),
		}));
		WithAudio("Menu", new Menu_script { playbtn = Thing("playbtn") });
		var animated = Thing("Animated");
		// The Animation is added inside the initializer, so it is on the object before
		// Start_Controller and its anim field refers to it.
		animated.AddComponent(new Start_Controller { anim = animated.AddComponent(new Animation()) });
	}

	static void Shop() => WithAudio("Shop", new Shop_Controller());

	static void Settings() => WithAudio("Settings", new Setting_Controller());

	static void GamePlay()
	{
		var deadBody = new GameObject("DeadBody");
		// Removing it keeps the prefab out of Find and out of each frame, while Instantiate can
		// still copy it.
		Host.objects.Remove(deadBody); // a prefab, not in the scene
		var player = Thing("Player", 0, 0, 3);
		player.tag = "Player";
		player.AddComponent(new Collider());
		// deathSound starts inactive and runningSound active.
		player.AddComponent(new PlayerDeath { deadBodyPrefab = deadBody, deathSound = Thing("deathSound", active: false), runningSound = Thing("runningSound") });
		var tree = Thing("Tree", 0, 0, 5);
		tree.AddComponent(new Collider());
		tree.AddComponent(new TreeCollider());
		var fade = Thing("SceneFade");
		// Both fades start fully opaque black, alpha 1.
		fade.AddComponent(new GUITexture { color = Color.black });
		fade.AddComponent(Named(new SceneFadeInOut { dogEatingAudio = Thing("dogEatingAudio") }));
		var fadeNew = Thing("ScreenFade");
		fadeNew.AddComponent(new GUITexture { color = Color.black });
		fadeNew.AddComponent(new ScreenFade_New());
		Thing("Terrain").AddComponent(new TerrainLoader());
	}
}
