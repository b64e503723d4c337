// Example host: does the engine's host part for the scripts in src/. It registers the scenes in
// build order, builds each as GameObjects with the scripts and the field values a scene gives them,
// runs the engine stand-in's frames and reads the player's input, printing what changed on screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the state of one play-through: tombol and lanes are rebuilt on each scene load, while
/// layar, loads and darah remember what Layar has printed so far.
/// </summary>
public class host {
		// Lanes 1-4 stand at these x; notes fall onto the hit line at y 0, note k starting at y 9k.
		public static readonly float[] jalur = { -3, -1, 1, 3 };
		/// <summary>
		/// Note count of the song scene; the finish box sits one spacing past the last note, at y 9
		/// × 13 = 117.
		/// </summary>
		public const int jumlahnote = 12;
		/// <summary>
		/// Words accepted after "press". There is no "4": the fourth key is "enter", and any other
		/// word makes the command unknown.
		/// </summary>
		static readonly Dictionary<string, KeyCode> kunci = new Dictionary<string, KeyCode> {
				{ "1", KeyCode.Keypad1 }, { "2", KeyCode.Keypad2 }, { "3", KeyCode.Keypad3 }, { "enter", KeyCode.KeypadEnter } };
		/// <summary>
		/// Clickable buttons by object name. A second button with the same name replaces the first,
		/// and the map is emptied before each scene builds.
		/// </summary>
		Dictionary<string, (GameObject g, Action klik)> tombol = new Dictionary<string, (GameObject, Action)>();
		/// <summary>
		/// Indexed 1 to 4 by lane number, with index 0 unused. Entries stay null in scenes without
		/// lanes, which makes "tap" an unknown command there.
		/// </summary>
		summonnote[] lanes = new summonnote[5];
		/// <summary>
		/// The facts last printed for each object, so that Layar prints only what is new.
		/// </summary>
		Dictionary<GameObject, string[]> layar = new Dictionary<GameObject, string[]>();
		/// <summary>
		/// Engine.loads as of the last Layar; a difference means a scene was loaded since then.
		/// </summary>
		int loads;
		/// <summary>
		/// NaN compares unequal to every value, so the first Layar that finds a Darah object always
		/// prints the health.
		/// </summary>
		float darah = float.NaN;
		TextWriter output;

		public host() {
				// Reset empties the engine's statics and PlayerPrefs, so every host starts a new
				// game. The order of the Scene calls gives the build indexes: splash 0, mainmenu
				// 1, gameplay 2, lagu1 3 and latihan 4.
				Engine.Reset();
				Scene("splash", () => Obj("splash").AddComponent<splashscreen>().nextscene = "mainmenu");
				Scene("mainmenu", MainMenu);
				// gameplay only waits on a splashscreen and then moves on to lagu1.
				Scene("gameplay", () => Obj("loading").AddComponent<splashscreen>().nextscene = "lagu1");
				Scene("lagu1", Lagu1);
				Scene("latihan", Latihan);
		}

		void Scene(string name, Action build) {
				// The wrapper empties tombol and lanes first. Buttons and lanes of the previous
				// scene, whose objects the load has dropped, can then no longer be clicked or
				// tapped.
				Engine.scenes.Add((name, () => {
						tombol.Clear();
						lanes = new summonnote[5];
						build();
				}));
		}

		void MainMenu() {
				Obj("menu").AddComponent<mainmenuaktiflevelberapa>();
				var panel = new GameObject[2];
				// Two song buttons, each given its own panel; only panel1 starts shown.
				for (int i = 0; i < 2; i++) {
						panel[i] = Obj("panel" + (i + 1));
						panel[i].SetActive(i == 0);
						var m = Obj("lagu" + (i + 1)).AddComponent<menulaguberapa>();
						m.menulagunomor = i;
						m.objeknya = panel[i];
						Tombol(m.gameObject, m.GANTILAGU);
				}
				// Each of the three levels gets a card, a star image, and highscore, hit and
				// percent texts. All of them sit under panel1 and are keyed by the same save name,
				// lagu1level1 to lagu1level3.
				for (int l = 1; l <= 3; l++) {
						string key = "lagu1level" + l;
						var kartu = Kartu(key, key, panel[0], false);
						kartu.levellogic = true;
						// The clear marker starts hidden.
						kartu.bintangnya = Obj("clear" + l, parent: panel[0]);
						kartu.bintangnya.SetActive(false);
						Tombol(kartu.gameObject, kartu.CHANGESCENE);
						var bintang = Kartu("bintang" + l, key, panel[0], false);
						bintang.gameObject.AddComponent<Image>();
						bintang.bintang = true;
						Kartu("hscore" + l, key, panel[0], true).hscore = true;
						Kartu("totalnote" + l, key, panel[0], true).totalnote = true;
						Kartu("persen" + l, key, panel[0], true).totalpersen = true;
				}
				// RATE and EXIT get no scene name; the third argument picks which LoadScene method
				// the button calls.
				Muat("RATE", null, l => l.RATE);
				Muat("EXIT", null, l => l.EXIT);
				Muat("LATIHAN", "latihan", l => l.KLIKLOADLEVEL);
		}

		void Lagu1() {
				Obj("darah").AddComponent<Darah>();
				// One song object per level; aktiflevelberapa keeps only the chosen one.
				for (int l = 1; l <= 3; l++) {
						var lagu = Obj("lagu1level" + l);
						lagu.AddComponent<AudioSource>();
						lagu.AddComponent<aktiflevelberapa>().levelberapa = "lagu1level" + l;
						lagu.AddComponent<volumeupnote>().savename = "lagu1level" + l;
				}
				var score = Obj("score");
				score.AddComponent<Text>();
				score.AddComponent<scorelevel>();
				Combo().AddComponent<speedupanim>().textUI = true;
				Obj("Player").tag = "Player";
				// A 20-wide strip below the hit line at y -4, spanning y -4.5 to -3.5, and a strip
				// high above it at y 20.
				Kotak("bawah", 0, -4, 20, 1, "notepenghancurdarah");
				Kotak("sinyal", 0, 20, 20, 0.5f, "pengirimsinyal");
				for (int i = 1; i <= 4; i++) {
						// Press boxes sit on the hit line at each lane's x. They stay inactive
						// until used and are handed to the lane as notcollider.
						var tekan = Kotak("press" + i, jalur[i - 1], 0, 1.5f, 2, "notepenghancur");
						tekan.AddComponent<aktifdeaktif>();
						tekan.SetActive(false);
						var lane = Lane(i);
						lane.notcollider = tekan;
						lane.gameObject.AddComponent<speedupanim>().objek = true;
				}
				var hasil = Obj("hasil");
				Palsu("hasilscore", hasil).scorehighscore = true;
				Palsu("hasilbest", hasil).totalnote = true;
				Palsu("hasilhit", hasil).totalnotesekarang = true;
				Palsu("hasilpersen", hasil).totalpersen = true;
				var bintang = Obj("hasilbintang", parent: hasil);
				bintang.AddComponent<Image>();
				bintang.AddComponent<scorepalsu>().bintang = true;
				Muat("RETRY", null, l => l.RETRY, hasil);
				Muat("MENU", "mainmenu", l => l.KLIKLOADLEVEL, hasil);
				hasil.SetActive(false);
				// Note k lies in lane (k - 1) % 4 + 1 at y 9k. Note 1 is in lane 1 at y 9, note 5
				// is back in lane 1 at y 45, and note 12 is in lane 4 at y 108. Each starts with
				// its sprite off and has its own inactive effect.
				for (int k = 1; k <= jumlahnote; k++) {
						var note = Kotak("note" + k, jalur[(k - 1) % 4], 9 * k, 1, 1, "note");
						note.AddComponent<SpriteRenderer>().enabled = false;
						note.AddComponent<notekebawah>();
						Penanda(note, Efek("efek" + k));
				}
				// The finish box activates the results panel, which was hidden just above.
				Penanda(Kotak("finish", 0, 9 * (jumlahnote + 1), 1, 1, "Untagged"), hasil).sinyalfinish = true;
				Penanda(Kotak("penanda", 6, 30, 1, 1, "Untagged"), Efek("efeksinyal"));
				Obj("kamera").AddComponent<maincamera>();
				var tips = Obj("tips");
				tips.AddComponent<Text>();
				var tutup = tips.AddComponent<closeotomatisdalam>();
				tutup.TEXTUI = true;
				tutup.berapadetik = 5;
				tutup.objeknya = tips;
		}

		void Latihan() {
				Obj("darah").AddComponent<Darah>();
				Combo();
				Kotak("bawah", 0, -4, 20, 1, "notepenghancurdarah");
				// A single inactive template note at the origin, shared by all four lanes of the
				// practice scene.
				var note = Kotak("note", 0, 0, 1, 1, "note");
				note.AddComponent<SpriteRenderer>();
				note.AddComponent<notekebawah>().test = true;
				note.SetActive(false);
				for (int i = 1; i <= 4; i++) {
						var lane = Lane(i);
						lane.test = true;
						lane.note = note;
				}
		}

		/// <summary>
		/// The stub Transform has no local position, so x and y are world coordinates even under a
		/// parent.
		/// </summary>
		static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null) {
				var g = new GameObject(name);
				g.transform.position = new Vector3(x, y, 0);
				g.transform.parent = parent?.transform;
				return g;
		}

		/// <summary>
		/// The collider is a w × h box centred on (x, y).
		/// </summary>
		static GameObject Kotak(string name, float x, float y, float w, float h, string tag) {
				var g = Obj(name, x, y);
				g.tag = tag;
				g.AddComponent<Collider2D>().size = new Vector3(w, h, 0);
				return g;
		}

		static GameObject Efek(string name) {
				var g = Obj(name);
				g.AddComponent<aktifdestroy>();
				g.SetActive(false);
				return g;
		}

		static noteantilag Penanda(GameObject g, GameObject aktifkan) {
				var n = g.AddComponent<noteantilag>();
				n.ObjectAktifkan = aktifkan;
				return n;
		}

		// The combo Text with its popups, each hiding itself a second after it shows.
		static GameObject Combo() {
				var g = Obj("combo");
				g.transform.localScale = new Vector3(0.3f, 0.3f, 1);
				g.AddComponent<Text>();
				var c = g.AddComponent<scorecombo>();
				c.NICE = Popup("NICE");
				c.VERYGOOD = Popup("VERYGOOD");
				c.OHYEAH = Popup("OHYEAH");
				c.PERFECT = Popup("PERFECT");
				c.LETSROCK = Popup("LETSROCK");
				c.GODOFMUSIC = Popup("GODOFMUSIC");
				c.MISS = Popup("MISS");
				return g;
		}

		static GameObject Popup(string name) {
				var g = Obj(name);
				var c = g.AddComponent<closeotomatisdalam>();
				c.berapadetik = 1;
				c.objeknya = g;
				g.SetActive(false);
				return g;
		}

		summonnote Lane(int i) {
				// Lanes stand at y 10, above the hit line. Storing the script in lanes lets "tap
				// i" reach it.
				var g = Obj("lane" + i, jalur[i - 1], 10);
				g.AddComponent<Animator>();
				var s = g.AddComponent<summonnote>();
				s.noteberapa = i;
				return lanes[i] = s;
		}

		bintangselectlevel Kartu(string name, string key, GameObject panel, bool text) {
				var g = Obj(name, parent: panel);
				// Only text cards get a Text component.
				if (text) g.AddComponent<Text>();
				var k = g.AddComponent<bintangselectlevel>();
				k.scorelevelberapa = key;
				return k;
		}

		static scorepalsu Palsu(string name, GameObject hasil) {
				var g = Obj(name, parent: hasil);
				g.AddComponent<Text>();
				return g.AddComponent<scorepalsu>();
		}

		void Muat(string name, string scene, Func<LoadScene, Action> klik, GameObject parent = null) {
				// klik(l) is called once here to pick a method of this LoadScene; that delegate is
				// what runs on each click.
				var l = Obj(name, parent: parent).AddComponent<LoadScene>();
				l.namascene = scene;
				Tombol(l.gameObject, klik(l));
		}

		void Tombol(GameObject g, Action klik) {
				g.AddComponent<Button>();
				tombol[g.name] = (g, klik);
		}

		// Reads commands until the end of input or until the game quits.
		public void Run(TextReader input, TextWriter output) {
				// Engine.log is pointed at the same writer, so engine messages and the ad line mix
				// into this output in order. The splash loads only if no scene is loaded yet, so a
				// second Run on the same host goes on with the same game.
				this.output = Engine.log = output;
				if (Engine.scene < 0) Engine.Load(0);
				// The state after loading is printed before any command is read.
				Layar();
				string line;
				while (!Engine.quit && (line = input.ReadLine()) != null) {
						Perintah(line.Trim());
						Layar();
				}
		}

		void Perintah(string line) {
				// Split with a count of 2 keeps everything after the first space as the argument.
				var kata = line.Split(' ', 2);
				var arg = kata.Length > 1 ? kata[1].Trim() : "";
				if (kata[0] == "press" && kunci.TryGetValue(arg, out var key)) {
						// The key is queued and one frame is stepped, so the key is down during
						// that frame only.
						Engine.Press(key);
						Engine.Step();
				} else if (kata[0] == "tap" && int.TryParse(arg, out int n) && n >= 1 && n <= 4 && lanes[n] != null) {
						// tap calls the lane's press method directly, without going through any
						// key.
						lanes[n].PENCETNOTE();
						Engine.Step();
				} else if (kata[0] == "click" && tombol.TryGetValue(arg, out var b) && b.g.activeInHierarchy) {
						b.klik();
						Engine.Step();
				} else if (kata[0] == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) {
						// The seconds become whole frames at 60 a second: 0.98 gives 58.8, rounded
						// to 59, and 2 gives 120. A value below half a frame steps nothing, and
						// quitting stops the loop early.
						for (int i = (int)Math.Round(s / Engine.frameTime); i > 0 && !Engine.quit; i--) Engine.Step();
				} else {
						// Anything else is echoed as unknown, including an empty line or a bad
						// argument.
						output.WriteLine("unknown command: " + line);
				}
		}

		// Prints, by object, what changed on screen since the last call.
		void Layar() {
				// A new load forgets all printed facts, so every shown object of the new scene is
				// printed in full under the scene's name.
				if (loads != Engine.loads) {
						loads = Engine.loads;
						layar.Clear();
						output.WriteLine("scene " + Engine.scenes[Engine.scene].name);
				}
				// Objects that are remembered but no longer in the engine were removed at the end
				// of a frame.
				foreach (var g in layar.Keys.Except(Engine.objects).ToList()) {
						output.WriteLine(g.name + ": destroyed");
						layar.Remove(g);
				}
				foreach (var g in Engine.objects) {
						var baru = Fakta(g);
						// An unseen object is compared with "hidden", so a new hidden object
						// prints nothing. Only new facts are printed; a fact that just disappears,
						// such as a text becoming empty, prints nothing.
						var beda = baru.Except(layar.TryGetValue(g, out var lama) ? lama : new[] { "hidden" }).ToList();
						if (beda.Count > 0) output.WriteLine(g.name + ": " + string.Join(", ", beda));
						layar[g] = baru;
				}
				// Health prints only when it has changed and a Darah object exists, so menus never
				// show it.
				if (Darah.darah != darah && Engine.objects.Any(g => g.GetComponent<Darah>() != null)) {
						darah = Darah.darah;
						output.WriteLine("darah " + Angka(darah));
				}
		}

		static string[] Fakta(GameObject g) {
				var sprite = g.GetComponent<SpriteRenderer>();
				// A hidden object or a disabled sprite reports only "hidden", dropping its other
				// facts.
				if (!g.activeInHierarchy || sprite != null && !sprite.enabled) return new[] { "hidden" };
				var f = new List<string> { "shown" };
				var text = g.GetComponent<Text>();
				// Line breaks print as " | ", which keeps each change on one output line.
				if (text != null && text.text != "") f.Add("\"" + text.text.Replace("\n", " | ") + "\"");
				var img = g.GetComponent<Image>();
				if (img != null) f.Add("fill " + Angka(img.fillAmount));
				var audio = g.GetComponent<AudioSource>();
				if (audio != null) f.AddRange(new[] { "pitch " + Angka(audio.pitch), "volume " + Angka(audio.volume) });
				if (g.GetComponent<maincamera>() != null) f.Add("y " + Angka(g.transform.position.y));
				if (g.GetComponent<speedupanim>() != null) f.Add("scale " + Angka(g.transform.localScale.x));
				return f.ToArray();
		}

		/// <summary>
		/// At most three decimals, in the invariant culture: 7/9 prints as 0.778 and 1 prints as 1.
		/// </summary>
		static string Angka(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);
}
