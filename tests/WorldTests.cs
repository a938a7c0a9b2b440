/*
 * Checks the moving world and the cross-promotion through the scene's objects. Road and landscape
 * pieces move toward negative z and are recycled behind the last piece. Tilt banks the jet and
 * turns the pivot, and upgrade levels switch parts and materials. The rolling world feeds shader
 * values from the drift object, and floor sensors set the game's floor fields. Promote runs the
 * cross-promotion against a local HTTP server reached through the global HttpClient proxy, and
 * restores the proxy and stops the server afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;
using Xunit;

public class WorldTests : Play {
	/// <summary>
	/// Instantiated copies carry the "(Clone)" suffix, which keeps the prefab originals out of the
	/// count.
	/// </summary>
	static GameObject[] Pieces(string name) => Engine.objects.Where(g => g.name == name + "(Clone)").ToArray();

	[Fact]
	public void RoadPiecesMoveAndTheFrontOneGoesBehindTheLast() {
		Engine.Run(1);
		GameObject[] road = Pieces("strasse");
		// The scene lays out 13 road pieces and 2 landscape pieces.
		Assert.Equal(13, road.Length);
		Assert.Equal(2, Pieces("landschaft").Length);
		float z = road[5].transform.position.z;
		Engine.Run(10);
		// Ten frames move a piece by 10 × 8 × 0.04 = 3.2 toward negative z.
		Assert.Equal(z - 10 * 8 * 0.04f, road[5].transform.position.z, 3);
		foreach (GameObject front in road.OrderBy(p => p.transform.position.z).Take(2)) {
			Assert.True(Until(() => front.transform.position.z > 0, 100));
			// Once a front piece passes z 0, it must be the only piece at or beyond its own z
			// minus 1, meaning it now lies behind all others.
			Assert.Single(road, p => p.transform.position.z >= front.transform.position.z - 1);
		}
		Assert.All(road, p => Assert.Equal(0, p.transform.position.x));
	}

	[Fact]
	public void LandscapeSideSwitchRerollsItsObstacles() {
		Engine.Run(1);
		GameObject first = Pieces("landschaft").OrderBy(p => p.transform.position.z).First();
		Assert.True(Until(() => first.transform.position.z > 100, 600));
		// Past z 100, a landscape piece is set to x = rndnummultip × −200. Then, over up to 20000
		// frames, it must land on a side with at least one child obstacle switched off.
		Assert.Equal(Spiel.rndnummultip * -200, first.transform.position.x);
		Assert.True(Until(() => first.transform.position.x != 0 && first.transform.Cast<Transform>().Any(t => !t.gameObject.active), 20000));
	}

	[Fact]
	public void TiltBanksTheJetAndTurnsTheWorld() {
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Engine.Run(5);
		// In the menu, tilt leaves the pivot level and the plane at a yaw of 270.
		Assert.Equal(Quaternion.identity, Obj("pivot").transform.rotation);
		Assert.Equal(new Vector3(0, 270, 0), Obj("flugzeug").transform.eulerAngles);
		Tap("butUI5");
		Engine.Run(20);
		// After 20 frames of flight, the same tilt banks the plane by 20 degrees and turns the
		// pivot to between 100 and 260 degrees.
		Assert.Equal(20, Obj("flugzeug").transform.localEulerAngles.z, 3);
		Assert.InRange(Obj("pivot").transform.eulerAngles.z, 100, 260);
	}

	[Fact]
	public void JetUpgradePartsAndMaterialsFollowTheTier() {
		PlayerPrefs.SetInt("tilt", 25);
		PlayerPrefs.SetInt("boost", 35);
		Engine.Run(1);
		// Tilt 25 and boost 35 select the second boost tier, so its parts and tunnel particles
		// show and the first tier's do not.
		Assert.True(Obj("upgrade2b").active);
		Assert.False(Obj("upgrade3").active);
		Assert.Equal(2, Spiel.boosthelper);
		Assert.True(Obj("u5_1").active && Obj("tunnelparticles1").active);
		Assert.False(Obj("u5_0").active || Obj("tunnelparticles0").active);
		// Raising tiltUPGRADE to 85 directly, without prefs, is picked up on the next frame.
		Spiel.tiltUPGRADE = 85;
		Engine.Run(1);
		Assert.Equal(5, Spiel.tilthelper);
		Assert.True(new[] { "upgrade1", "upgrade3b", "upgrade4" }.All(n => Obj(n).active));
		Assert.Equal("upgradeM2", Obj("upgrade2").renderer.sharedMaterial.name);
		Assert.Equal("upgradeM1", Obj("upgrade3").renderer.sharedMaterial.name);
	}

	[Fact]
	public void RollingWorldCurvesAndBlendsTheMaterials() {
		Fly();
		Engine.Run(600);
		Material[] mats = Obj("world").GetComponent<rollingworld>().Mats;
		Vector3 drift = Obj("drift").transform.position;
		// The curvature offsets are derived from the drift position, with x shifted by 56. The
		// blend of the second material ping-pongs with time × 6.05.
		Assert.Equal((drift.x + 56) * 0.5f * Spiel.krummungsextrafaktor, mats[2].GetVector("_QOffset").y, 3);
		Assert.Equal(drift.y * 0.5f * Spiel.krummungsextrafaktor, mats[0].GetVector("_QOffset").x, 3);
		Assert.Equal(Mathf.PingPong(Time.time * 6.05f, 1), mats[1].GetFloat("_Blend"), 3);
		Assert.InRange(mats[0].GetFloat("_Blend"), 0, 1);
		Assert.Equal(0, Spiel.extrabodeFARBE);
	}

	[Fact]
	public void FloorSensorsSetTheFloorFieldsAndTheAlarmMaterial() {
		Engine.Run(1);
		// Each floor sensor set off by the collider object writes its own value to BODENX1.
		Engine.Trigger(Obj("b3"), Obj(".collider").collider);
		Assert.Equal(2, Spiel.BODENX1);
		Engine.Trigger(Obj("b8"), Obj(".collider").collider);
		Assert.Equal(8, Spiel.BODENX1);
		// The red sensor takes the name of the object that hit it as the alarm material.
		Engine.Trigger(Obj("bodenred"), Obj("hindernis").collider);
		Assert.Equal("hindernis", Spiel.bodenalarmmat);
		Engine.Run(1);
		// BODENX1red is 1 on the next frame and back to 0 on the one after.
		Assert.Equal(1, Spiel.BODENX1red);
		Engine.Run(1);
		Assert.Equal(0, Spiel.BODENX1red);
	}

	[Fact]
	public void DriftingObjectWandersInItsBox() {
		at drifting = Obj("drift").GetComponent<at>();
		drifting.transform.position = new Vector3(-54.5f, 0.5f, 0); // off the whole numbers it aims at
		Engine.Run(1);
		Assert.True(drifting.waiting);
		Vector3 start = drifting.transform.position;
		// The object must move within 260 frames and then wait again, staying within x −58 to −50
		// and y −4 to 4.
		Assert.True(Until(() => !drifting.waiting, 260));
		Assert.NotEqual(start, drifting.transform.position);
		Engine.Run(1);
		Assert.True(drifting.waiting);
		Assert.InRange(drifting.transform.position.x, -58, -50);
		Assert.InRange(drifting.transform.position.y, -4, 4);
	}

	// The game against the server stand-in on a free loopback port, with the offer given (null: the stand-in's own data).
	void Promote(string offer, Action check) {
		// With no offer given, the server uses the data folder shipped next to the tests.
		// Otherwise a temp folder serves the offer as getdata/android.
		string root = Path.Combine(AppContext.BaseDirectory, "data");
		if (offer != null) {
			root = Directory.CreateTempSubdirectory().FullName;
			Directory.CreateDirectory(Path.Combine(root, "getdata"));
			File.WriteAllText(Path.Combine(root, "getdata", "android"), offer);
		}
		// Port 0 lets the system pick a free port, which is then read back for the proxy address.
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		new Thread(() => CrossPromoServer.Serve(listener, root)).Start();
		IWebProxy proxy = HttpClient.DefaultProxy;
		// WWW uses HttpClient's default proxy, so requests for any host reach the local server.
		// The old proxy is restored in finally even if a check fails.
		HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
		try { check(); } finally {
			HttpClient.DefaultProxy = proxy;
			listener.Stop();
		}
	}

	[Fact]
	public void CrossPromotionShowsTheOfferAndOpensItsStoreLink() => Promote(null, () => {
		Engine.Run(5);
		// The shown offer draws an X close button and a button textured with the offer picture.
		Assert.True(Shows("X"));
		Tap("http://crosspromo.example/getdata/picture.png");
		Assert.Contains("Application.OpenURL https://play.google.com/store/apps/details?id=com.example.otherapp", Log);
		Engine.Run(1);
		Assert.False(Shows("X"));
		// Opening the offer stores 86400, one day in seconds.
		Assert.Equal(24 * 60 * 60, Pref("cmintime"));
	});

	[Fact]
	public void CrossPromotionShowsNothingForItsOwnAppTooFewStartsOrAnUnclearAnswer() {
		// The offers name the game's own app, need 5 starts, or begin with a word other than true,
		// and none of them may show.
		foreach (string offer in new[] { "true,store?id=com.x.jepter,http://crosspromo.example/p.png,0,1", "true,store,http://crosspromo.example/p.png,0,5", "maybe,store,p,0,1" })
			Promote(offer, () => {
				Scene.Build();
				Engine.Run(5);
				Assert.False(Shows("X"));
			});
		Promote(null, () => {
			Scene.Build();
			Engine.Run(5);
			Assert.True(Shows("X"));
			// The same offer, shown on the first start, is not shown again on the next start with
			// the same prefs.
			Scene.Build();
			Engine.Run(5);
			Assert.False(Shows("X"));
		});
	}
}
