// Small working replacement for the 2D Toolkit types that the scripts use: sprites with a
// collection of named sprites, text meshes, and sprite animators whose clips last a set time.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData
{
	public readonly string[] spriteNames;

	public tk2dSpriteCollectionData (params string[] spriteNames)
	{
		this.spriteNames = spriteNames;
	}
}

public class tk2dBaseSprite : MonoBehaviour
{
	public Color color = Color.white;
	public tk2dSpriteCollectionData Collection;
	public int spriteId;
	public int SortingOrder;

	public int GetSpriteIdByName (string name)
	{
		return Array.IndexOf (Collection.spriteNames, name);
	}
}

public class tk2dSprite : tk2dBaseSprite
{
}

public class tk2dSlicedSprite : tk2dBaseSprite
{
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";

	public void Commit ()
	{
	}
}

public class tk2dSpriteAnimationClip
{
	public string name;
	public float length = 0.5f;
}

/// <summary>Plays one clip at a time on scaled time and calls AnimationCompleted when it ends.</summary>
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];
	public bool playAutomatically;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	tk2dSpriteAnimationClip current;
	float elapsed;
	bool playing, paused;

	public tk2dSpriteAnimationClip CurrentClip { get { return playing ? current : null; } }

	void Start ()
	{
		if (playAutomatically)
			Play ();
	}

	public void Play ()
	{
		Play (clips.Length > 0 ? clips [0].name : "default");
	}

	public void Play (string name)
	{
		current = Array.Find (clips, c => c.name == name) ?? new tk2dSpriteAnimationClip { name = name };
		elapsed = 0f;
		playing = true;
		paused = false;
	}

	public void Stop ()
	{
		playing = false;
	}

	public void Pause ()
	{
		paused = true;
	}

	public void Resume ()
	{
		paused = false;
	}

	public bool IsPlaying (string name)
	{
		return playing && current.name == name;
	}

	void Update ()
	{
		if (!playing || paused)
			return;
		elapsed += Time.deltaTime;
		if (elapsed >= current.length) {
			playing = false;
			if (AnimationCompleted != null)
				AnimationCompleted (this, current);
		}
	}
}
