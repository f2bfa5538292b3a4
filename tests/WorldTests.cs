/*
 * Loads the Level scene and checks its world objects over simulated time: scrolling background
 * tiles, a pickup drop, the object pool and particle sorting. Only Host.Run advances time, so each
 * assertion depends on the seconds run before it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : SceneTest {
	[Fact]
	public void BackgroundTileScrollsSpawnsItsNeighbourAndDiesAfterLeaving () {
		Load ("Level");
		Host.Run (0.9f);
		GameObject[] tiles = Host.objects.Where (o => o.name == "BackgroundTile").ToArray ();
		// After 0.9 s the first tile is near x = -2, and its neighbour is 20 units to the right.
		Assert.Equal (-2f, tiles [0].transform.position.x, 1);
		Assert.Equal (20f, tiles [1].transform.position.x - tiles [0].transform.position.x, 2);
		// At 19.4 s in total the first tile still exists, and one second later it is gone.
		Host.Run (18.5f);
		Assert.Contains (tiles [0], Host.objects);
		Host.Run (1f);
		Assert.DoesNotContain (tiles [0], Host.objects);
	}

	[Fact]
	public void DropIsPickedUpOnceAndGoesAfterItsSound () {
		var heard = new List<object> ();
		EventManager.OnDropPickupEvent += type => heard.Add (type);
		EventManager.OnNotificationTextUpdate += text => heard.Add (text);
		Load ("Level");
		GameObject drop = Get ("Drop");
		// Runs one step at a time until the first event arrives, giving up after 500 steps.
		for (int i = 0; i < 500 && heard.Count == 0; i++) {
			Host.Run (Host.Step);
		}
		Assert.Equal (new object[] { Drop_Control.Drop_TYPES.Fireblast, "Fireblast" }, heard);
		Assert.True (drop.GetComponent<AudioSource> ().isPlaying);
		Host.Run (0.2f);
		Assert.Contains (drop, Host.objects);
		Assert.Equal (Vector3.zero, drop.transform.localScale);
		Host.Run (0.1f);
		Assert.DoesNotContain (drop, Host.objects);
		// Still only the two events from a single pickup, so the drop was not collected again
		// while it shrank.
		Assert.Equal (2, heard.Count);
	}

	[Fact]
	public void PoolHandsOutInactiveCopiesAndGrows () {
		Load ("Level");
		ObjectPooler pooler = ObjectPooler.current;
		pooler.InitializePool (new GameObject ("Shot"), 2);
		Assert.All (pooler.pooledObjects, o => Assert.False (o.activeSelf));
		GameObject first = pooler.GetPooledObject ();
		first.SetActive (true);
		GameObject second = pooler.GetPooledObject ();
		second.SetActive (true);
		Assert.NotSame (first, second);
		// With both copies active, the pool adds a third, inactive copy.
		Assert.False (pooler.GetPooledObject ().activeSelf);
		Assert.Equal (3, pooler.pooledObjects.Count);
		Assert.Equal ("Shot", pooler.GetPooledObjectName ());
	}

	[Fact]
	public void ParticlesGoOnTheShipsLayerAtTheirOrder () {
		Load ("Level");
		Renderer renderer = Get<Renderer> ("Particles");
		Assert.Equal ("Ships", renderer.sortingLayerName);
		Assert.Equal (5, renderer.sortingOrder);
	}
}
