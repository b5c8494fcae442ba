using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine's state is global.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests{
	static void Play(int level){ Scenes.Register(); Host.Start(level); }
	static void Run(int frames){ for(; frames > 0; frames--)Host.Frame(); }
	static void Click(string label){ Host.Clicked = label; Host.Frame(); }
	static void Escape(){ Host.Pressed = KeyCode.Escape; Host.Frame(); }
	static T Find<T>() where T : Object{ return Object.FindObjectOfType(typeof(T)) as T; }
	static bool Shows(string text){ return Host.Drawn.Any(line => line.StartsWith(text)); }
	/// <summary>
	/// Single throws unless exactly one drawn line has the prefix, and the index throws if that
	/// line was drawn at full alpha, which gets no suffix.
	/// </summary>
	static float Alpha(string text){ return float.Parse(Host.Drawn.Single(line => line.StartsWith(text)).Split("alpha ")[1]); }
	/// <summary>
	/// Setting NumEnemyInWaveMax to 0 before the first frame means Start raises it to 1, so wave
	/// one has a single enemy. The copy is made in frame one and starts in frame two.
	/// </summary>
	static Enemys OneEnemy(){ Play(1); Find<WaveManager>().NumEnemyInWaveMax = 0; Run(2); return Find<Enemys>(); }

	[Fact]
	public void MenuStartsGameOpensStoreAndQuits(){
		Play(0);
		Click("MORE GAMES");
		Assert.Equal("market://search?q=examplestudio&c=apps", Host.OpenedURL);
		Click("QUIT GAME");
		Assert.True(Host.QuitCalled);
		Click("START GAME");
		Assert.Equal(1, Host.Level);
	}
	[Fact]
	public void HudShowsScoreAndWave(){
		Play(1);
		Run(1);
		Find<GameManager>().AddScore(5);
		Find<GameManager>().AddScore(7);
		Find<WaveManager>().WaveNum = 3;
		Run(1);
		Assert.True(Shows("Label (100, 100) SCORE : 12") && Shows("Label (100, 170) LEVEL : 3"));
	}
	[Fact]
	public void EscapePausesResumeGoesOnQuitLeaves(){
		Play(1);
		Escape();
		Run(1);
		var time = Time.time;
		// A Frame with timeScale 0 gives deltaTime 0, so Time.time only stands still if the pause
		// set timeScale to 0.
		Run(5);
		Assert.Equal(time, Time.time);
		Assert.True(Shows("Button (490, 360) RESUME") && Shows("Button (490, 450) QUIT"));
		Click("RESUME");
		Run(2);
		Assert.True(Time.time > time);
		Assert.False(Shows("Button (490, 360) RESUME"));
		Escape();
		Escape();
		Assert.False(Shows("Button (490, 360) RESUME"));
		Escape();
		var manager = Find<GameManager>();
		Click("QUIT");
		// Loading a level destroys every object not kept, so the old manager tests false.
		Assert.False(manager);
		Assert.Equal(0, Host.Level);
	}
	[Fact]
	public void MessageShowsInCentreForItsTimeThenFades(){
		Play(1);
		Run(1);
		Find<GameUI>().ShowMessage("WAVE 2", 1);
		// At 0.02 s a frame the label is read 0.5, 0.98 and 1.18 s after the call; for a 1 s
		// message, the middle reading must be higher than both others.
		Run(25);
		var rising = Alpha("Label (0, 310) WAVE 2");
		Run(24);
		var shown = Alpha("Label (0, 310) WAVE 2");
		Run(10);
		Assert.True(rising < shown && Alpha("Label (0, 310) WAVE 2") < shown);
	}
	[Fact]
	public void HealthLabelShowsHpAfterDamage(){
		Play(1);
		Run(1);
		Find<Status>().ApplyDamage(30, Vector3.zero);
		Run(1);
		Assert.True(Shows("Label (50, 620) HEALT : 70"));
	}
	[Fact]
	public void DeathFadesOutThenGameOverOnceAfterFourSeconds(){
		Play(1);
		Run(1);
		Find<Status>().Hp = 0;
		// These 199 frames end 3.98 s after Hp reaches 0, and 5 more end at 4.08 s, so the change
		// to level 2 is expected between them.
		Run(199);
		Assert.Equal(1, Host.Level);
		Assert.True(Shows("Texture (0, 0) black"));
		Run(5);
		Assert.Equal(2, Host.Level);
		var menu = Find<FinalScoreMenu>();
		Run(50);
		Assert.True(menu);
	}
	[Fact]
	public void GameOverShowsScoreAndLevelAndItsButtonsLoadLevels(){
		Play(1);
		Run(1);
		var manager = Find<GameManager>();
		manager.AddScore(40);
		Find<Status>().Hp = 0;
		Run(210);
		Assert.True(Shows("Box (0, 160) GAME OVER") && Shows("Label (390, 325) 40") && Shows("Label (390, 400) LEVEL 1"));
		Click("TRY AGAIN");
		Assert.Equal(1, Host.Level);
		Assert.False(manager);
		Assert.True(Find<GameManager>());
		Play(2);
		Click("MAIN MENU");
		Assert.Equal(0, Host.Level);
	}
	[Fact]
	public void EnemyWalksToTargetAndHitsOncePerAttackTime(){
		var enemy = OneEnemy();
		var player = Find<Status>();
		Run(300);
		Assert.True(Vector3.Distance(enemy.transform.position, player.transform.position) <= enemy.AttackDistance);
		Assert.True(Vector3.Dot(enemy.transform.forward, (player.transform.position - enemy.transform.position).normalized) > 0.9f);
		Assert.Equal("attack1", enemy.Model.animation.playing);
		var hp = player.Hp;
		var stopped = enemy.transform.position;
		Run(100);
		Assert.Equal(stopped, enemy.transform.position);
		Assert.InRange(hp - player.Hp, enemy.AttackDamage, 2 * enemy.AttackDamage);
	}
	[Fact]
	public void MeleeMissesTargetOutsideItsConeAndFallenEnemyIsRemoved(){
		var enemy = OneEnemy();
		// The player stands at the origin, 10 units along +X. Identity rotation faces +Z, and
		// LookRotation of (1, 0, 0) gives yaw π/2, facing +X.
		enemy.transform.position = new Vector3(-10, 0, 0);
		enemy.transform.rotation = Quaternion.identity;
		enemy.MeleeDamage();
		Assert.Equal(100, Find<Status>().Hp);
		enemy.transform.rotation = Quaternion.LookRotation(new Vector3(1, 0, 0));
		enemy.MeleeDamage();
		Assert.Equal(100 - enemy.AttackDamage, Find<Status>().Hp);
		enemy.transform.position = new Vector3(0, -301, 0);
		Run(1);
		Assert.False(enemy);
	}
	[Fact]
	public void WithoutTargetEnemyWandersInReconWithinReconLangth(){
		Play(1);
		Object.Destroy(Find<Status>().gameObject);
		Find<WaveManager>().NumEnemyInWaveMax = 0;
		Run(1);
		var enemy = Find<Enemys>();
		enemy.AItypes = AItype.Attacker;
		enemy.reconLangth = 30;
		var moves = 0;
		for(int i = 0; i < 400; i++){
			var from = enemy.transform.position;
			var goal = enemy.PositionTarget;
			Host.Frame();
			if(goal.x == enemy.PositionTarget.x)continue;
			moves++;
			Assert.InRange(System.Math.Abs(enemy.PositionTarget.x - from.x), 0, 30);
			Assert.InRange(System.Math.Abs(enemy.PositionTarget.z - from.z), 0, 30);
		}
		Assert.True(moves > 1);
		Assert.Equal(AItype.Recond, enemy.AItypes);
	}
	[Fact]
	public void NextWaveComesWithMoreEnemiesOnceTheLastAreGone(){
		Play(1);
		Run(1);
		var enemies = Host.Scene.Where(o => o.GetComponent(typeof(Enemys))).ToList();
		foreach(var enemy in enemies.Skip(1))Object.Destroy(enemy);
		Run(2);
		Assert.Equal(1, Find<WaveManager>().WaveNum);
		Object.Destroy(enemies[0]);
		Run(2);
		Assert.Equal(2, Find<WaveManager>().WaveNum);
		// Wave one had 3 enemies (NumEnemyInWaveMax 2 raised to 3), so wave two should have 4.
		Assert.Equal(enemies.Count + 1, Host.Scene.Count(o => o.GetComponent(typeof(Enemys))));
		Assert.True(Shows("Label (100, 170) LEVEL : 2"));
	}
}
