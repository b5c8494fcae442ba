// The host's part: lays out the three levels, then plays them from typed commands, one a line:
// a number runs that many frames, "key Escape" presses that key and "click LABEL" clicks that button, for one frame.
using System;
using UnityEngine;

Scenes.Register();
Host.Start(0);
Host.Frame();
Print();
string line;
while(!Host.QuitCalled && (line = Console.ReadLine()) != null){
	if(line.StartsWith("key "))Host.Pressed = Enum.Parse<KeyCode>(line.Substring(4));
	if(line.StartsWith("click "))Host.Clicked = line.Substring(6);
	for(int frames = int.TryParse(line, out var n) ? n : 1; frames > 0; frames--)Host.Frame();
	Print();
}
if(Host.QuitCalled)Console.WriteLine("quit");

static void Print(){
	Console.WriteLine("level " + Host.Level);
	foreach(var drawn in Host.Drawn)Console.WriteLine("  " + drawn);
	foreach(var o in Host.Scene)Console.WriteLine("  " + o.name + " " + o.transform.position + " " + o.animation?.playing);
	if(Host.OpenedURL != null)Console.WriteLine("opened " + Host.OpenedURL);
}

// The three levels as the editor lays them out, with the inspector's fields set.
public static class Scenes{
	public static void Register(){
		var skin = new GUISkin();
		var menuSound = new AudioClip{name = "menu"};
		var logo = new Texture2D{name = "logo"};
		Host.Levels[0] = () => {
			var menu = new GameObject("MenuUI").AddComponent<MenuUI>();
			menu.skin = skin; menu.menuSound = menuSound; menu.logoGame = logo;
		};
		Host.Levels[1] = () => {
			var player = new GameObject("Player"){tag = "Player"};
			var status = player.AddComponent<Status>();
			player.AddComponent<GunUI>().skin = skin;
			player.AddComponent<Collider>();
			player.AddComponent<Rigidbody>();
			var manager = new GameObject("GameManager");
			manager.AddComponent<GameManager>().player = status;
			manager.AddComponent<Fadein>().texture = new Texture2D{name = "black"};
			var ui = new GameObject("GameUI");
			var gameUI = ui.AddComponent<GameUI>();
			gameUI.skin = skin; gameUI.menuSound = menuSound;
			ui.AddComponent<LabelText>().skin = skin;
			var enemy = new GameObject("Enemy");
			Host.Prefab(enemy);
			var ai = enemy.AddComponent<Enemys>();
			ai.Model = enemy; ai.AItypes = AItype.Attacker;
			enemy.AddComponent<CharacterMotor>();
			enemy.AddComponent<Collider>();
			enemy.AddComponent<Animation>();
			var waves = new GameObject("WaveManager");
			waves.transform.position = new Vector3(0, 0, 60);
			waves.AddComponent<WaveManager>().EnemyPrefab = enemy;
		};
		Host.Levels[2] = () => {
			var finalScore = new GameObject("FinalScoreMenu").AddComponent<FinalScoreMenu>();
			finalScore.skin = skin; finalScore.menuSound = menuSound; finalScore.logoGame = logo;
		};
	}
}
