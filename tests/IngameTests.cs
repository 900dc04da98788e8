/*
 * Loads the Ingame scene after the Menu scene that the Game constructor starts, lets 0.02 seconds
 * of game time pass, and keeps the AIplayercontrol components of Enemy1 and Enemy2. Each test then
 * passes command lines to Do: waits, moves, switching objects on and off, a key press, or an
 * object name followed by a method to call on it. It then asserts on the AI states, the player
 * controller, the map icon and the UIcontrol counters. Times and positions in one test add up:
 * every wait counts from the end of the one before.
 */
using TacticalAI;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using Xunit;
using State = AIplayercontrol.AIplayerstate;

public class IngameTests : Game
{
    readonly AIplayercontrol enemy1, enemy2;

    public IngameTests()
    {
        SceneManager.LoadScene("Ingame");
        // Gives the scene's objects one step of game time before the enemies are looked up and
        // before any test reads UIcontrol.Obj.AllAIagents.
        Do("wait 0.02");
        enemy1 = Get<AIplayercontrol>("Enemy1");
        enemy2 = Get<AIplayercontrol>("Enemy2");
    }

    /// <summary>
    /// Inclusive distance check with a default tolerance of 0.01 units: (0, 0, 38) and (0, 0,
    /// 38.005) count as near.
    /// </summary>
    static bool Near(Vector3 a, Vector3 b, float distance = 0.01f) => Vector3.Distance(a, b) <= distance;

    [Fact]
    public void Spawn_points_create_the_plugin_AI()
    {
        // The level target of 2 matters later, because the second kill starts the final bullet and
        // the first does not.
        Assert.Equal(2, UIcontrol.Leveltarget);
        Assert.Equal(2, UIcontrol.Obj.AllAIagents.Count);
        // The asserts rely on AllAIagents holding the patrolling berserker first and the tactical
        // searcher second.
        AIproperties follow = UIcontrol.Obj.AllAIagents[0], tactical = UIcontrol.Obj.AllAIagents[1];
        Assert.True(Near(new Vector3(-15, 0, 40), follow.transform.position));
        Assert.Equal(150f, follow._Healthscriptref.health);
        Assert.Equal(BaseScript.AIType.Berserker, follow._Basescriptref.myAIType);
        Assert.Equal(BaseScript.IdleBehaviour.Patrol, follow._Basescriptref.myIdleBehaviour);
        Assert.Same(Find("Patrolnode").transform, follow._Basescriptref.patrolNodes[0]);
        Assert.Equal(999f, follow._Coverfinderref.maxDistToCover);
        Assert.Equal(BaseScript.AIType.Tactical, tactical._Basescriptref.myAIType);
        Assert.Equal(BaseScript.IdleBehaviour.Search, tactical._Basescriptref.myIdleBehaviour);
        // The tactical agent's patrolNodes has a first slot that is null, so the array itself
        // exists.
        Assert.Null(tactical._Basescriptref.patrolNodes[0]);
        Assert.Equal(20f, tactical._Coverfinderref.maxDistToCover);
        Assert.Equal(CoverFinderScript.CoverSeekMethods.AdvanceTowardsTarget, tactical._Coverfinderref.currentCoverSeekMethod);
    }

    [Fact]
    public void AIproperties_collects_and_switches_the_plugin_scripts()
    {
        // Builds the prefab directly instead of through a spawn point, and the asserts at 530 and
        // 531 hold before any game time has passed.
        var ai = ((GameObject)Object.Instantiate(Resources.Load("AIplayer4"), Vector3.zero, Quaternion.identity)).GetComponent<AIproperties>();
        Assert.Equal(1, ai._Gunscript.Bullettypevalue);
        Assert.Same(ai, ai._Gunscript._AIpropertiesref);
        // The new agent is in AllAIagents only after a step of game time has passed.
        Do("wait 0.02");
        Assert.Contains(ai, UIcontrol.Obj.AllAIagents);
        ai.Disableallcomponents();
        Assert.False(ai._Basescriptref.enabled || ai._Rotatetoaimref.enabled || ai._Soundscriptref.enabled || ai._Coverfinderref.enabled
            || ai._Gunscript.enabled || ai._Animationscriptref.enabled || ai._Targetscriptref.enabled || ai.AIanim.enabled || ai.Guneffects.activeSelf);
        ai.Enableallcomponents();
        Assert.True(ai._Basescriptref.enabled && ai._Rotatetoaimref.enabled && ai._Soundscriptref.enabled && ai._Coverfinderref.enabled
            && ai._Gunscript.enabled && ai._Animationscriptref.enabled && ai._Targetscriptref.enabled && ai.AIanim.enabled);
        // Hiding the map icon also stops the icon checks and takes the agent out of AllAIagents.
        ai.Disablemapicon();
        Assert.False(ai.GetComponent<CheckMapobject>().Iconobj.activeSelf);
        Assert.True(ai.GetComponent<CheckMapobject>().DontChecknow);
        Assert.DoesNotContain(ai, UIcontrol.Obj.AllAIagents);
    }

    [Fact]
    public void Own_AI_walks_to_a_random_point_and_idles_again()
    {
        // After 2.9 seconds Enemy1 is still idle, and by 3.1 seconds it walks.
        Do("wait 2.9");
        Assert.Equal(State.Idle, enemy1.Currentstate);
        Do("wait 0.2");
        Assert.Equal(State.Walk, enemy1.Currentstate);
        Vector3 destination = Get<NavMeshAgent>("Enemy1").destination;
        // The random destination lies between 1 and 30 units from (0, 0, 20).
        Assert.InRange(Vector3.Distance(destination, new Vector3(0, 0, 20)), 1f, 30f);
        // The loop is capped at 1000 steps of 0.02, which is 20 seconds of game time, so a walk
        // that never ends fails the next assert.
        for (int i = 0; i < 1000 && enemy1.Currentstate == State.Walk; i++) Do("wait 0.02");
        Assert.Equal(State.Idle, enemy1.Currentstate);
        Assert.True(Near(destination, enemy1.transform.position, 0.5f));
    }

    [Fact]
    public void Hits_take_health_until_the_AI_dies()
    {
        Do("Enemy1 CheckHealth");
        // One hit brings Healthvalue to 90, and the loop below adds nine more for ten hits in all,
        // after which the AI is dead.
        Assert.Equal(90, enemy1.Healthvalue);
        Assert.True(enemy1.IsAttacked);
        Assert.Equal(State.Shoot, enemy1.Currentstate);
        Assert.Equal("Sit", enemy1.Currentanim.lastTrigger);
        for (int i = 0; i < 9; i++) Do("Enemy1 CheckHealth");
        Assert.True(enemy1.IsDead);
        Assert.False(enemy1.Currentanim.enabled || enemy1.Currentagent.enabled || Find("Enemy1particles").activeSelf);
        Assert.Equal(1, UIcontrol.Noofenemieskilled);
        // Every ragdoll body is released from kinematic control and thrown forward, with a
        // velocity along z above 0.
        Assert.All(enemy1.Allragdollobjects, body => Assert.True(!body.isKinematic && body.velocity.z > 0));
        // With Enemy2 alive, one kill out of the target of 2 does not start the final bullet.
        Assert.False(playercontroller.Obj.Finalbulletnow);
    }

    [Fact]
    public void Headshot_kills_and_the_last_kill_starts_the_final_bullet()
    {
        Do("Enemy1 CheckHeadShot");
        Assert.True(enemy1.IsDead);
        Assert.False(playercontroller.Obj.Finalbulletnow);
        // Enemy2 is moved to (5, 0, 30) first, so that Finalcharacterpos can be compared with a
        // known point once its kill reaches the level target.
        Do("move Enemy2 5 0 30", "Enemy2 CheckHeadShot");
        Assert.True(enemy2.IsDead);
        Assert.Equal(2, UIcontrol.Noofenemieskilled);
        Assert.True(playercontroller.Obj.Finalbulletnow);
        Assert.True(Near(new Vector3(5, 0, 30), Finalbullet.Finalcharacterpos));
        // Unlike the ordinary death at 572, the bodies of the final kill stay kinematic.
        Assert.All(enemy2.Allragdollobjects, body => Assert.True(body.isKinematic));
    }

    [Fact]
    public void Attacked_AI_shoots_hides_and_shoots_again()
    {
        Do("Enemy1 CheckHealth", "wait 0.2");
        Assert.True(enemy1.Isshooting && Find("Enemy1particles").activeSelf);
        // A dot product above 0.99 allows about 8 degrees between the AI's facing and the minus z
        // direction.
        Assert.True(Vector3.Dot(enemy1.transform.forward, new Vector3(0, 0, -1)) > 0.99f);
        Transform gun = enemy1.Gunobj.transform;
        Assert.True(Near(Find("Enemy1aimpos").transform.position, gun.position));
        Assert.True(Vector3.Dot(gun.forward, (playercontroller.Obj.Lookobj.transform.position - gun.position).normalized) > 0.99f);
        // At 8.2 seconds after the hit, the AI hides and the gun is back at Enemy1normalpos.
        Do("wait 8");
        Assert.Equal(State.Hide, enemy1.Currentstate);
        Assert.True(Near(Find("Enemy1normalpos").transform.position, gun.position));
        Do("wait 0.1");
        // The log is checked at 8.3 seconds for the text "Hide now...".
        Assert.DoesNotContain("Hide now...", log.ToString());
        Do("wait 0.9");
        // At 9.2 seconds, the AI stands within 0.5 units of Enemy1hidepoint0 and has sat down.
        Assert.True(Near(Find("Enemy1hidepoint0").transform.position, enemy1.transform.position, 0.5f));
        Assert.Equal("Standtosit", enemy1.Currentanim.lastTrigger);
        // At 12.2 seconds, the AI shoots again from Enemy1aimpos.
        Do("wait 3");
        Assert.Equal(State.Shoot, enemy1.Currentstate);
        Assert.True(Near(Find("Enemy1aimpos").transform.position, gun.position));
    }

    [Fact]
    public void AI_is_alerted_by_a_dead_AI_ahead()
    {
        // A headshot kills Enemy2, and 1.1 seconds later Enemy1 is attacked and shooting.
        Do("Enemy2 CheckHeadShot", "wait 1.1");
        Assert.True(enemy1.IsAttacked);
        Assert.Equal(State.Shoot, enemy1.Currentstate);
    }

    [Fact]
    public void Alert_trigger_alerts_the_AI_that_touches_it()
    {
        // Moving the trigger to (0, 0, 23) and waiting 0.04 seconds puts Enemy2 in Shoot.
        Do("move Alerttrigger 0 0 23", "wait 0.04");
        Assert.Equal(State.Shoot, enemy2.Currentstate);
    }

    [Fact]
    public void Alerted_AI_alerts_the_other_AI_within_50_units()
    {
        Do("Enemy1 Alertplayernow");
        Assert.True(enemy2.IsAttacked);
        Assert.Equal(State.Shoot, enemy2.Currentstate);
    }

    [Fact]
    public void Space_sends_the_own_AI_to_shoot()
    {
        Do("key Space", "wait 0.02");
        Assert.Equal(State.Shoot, enemy1.Currentstate);
        Assert.True(Find("Enemy1particles").activeSelf);
    }

    [Fact]
    public void Animation_events_set_sit_and_shoot()
    {
        // These methods are called by name, the same way as the other object-and-method command
        // lines.
        Do("Enemy1 Enablesitnow", "Enemy1 Enableshootnow");
        Assert.True(enemy1.Issit && enemy1.Shootnow);
        Do("Enemy1 DisableShootnow");
        Assert.False(enemy1.Shootnow);
    }

    [Fact]
    public void Map_icon_follows_its_AI_within_38_units()
    {
        Transform icon = Find("Enemy1icon").transform;
        // At the start, the icon sits at (0, 0, 20).
        Assert.True(Near(new Vector3(0, 0, 20), icon.position));
        Do("move Enemy1 0 0 100", "wait 0.02");
        // With Enemy1 moved to z 100, the icon stops at z 38 instead of following it.
        Assert.True(Near(new Vector3(0, 0, 38), icon.position));
        Get<CheckMapobject>("Enemy1").DontChecknow = true;
        // Once DontChecknow is set, moving Enemy1 back to z 10 leaves the icon at z 38, so the
        // flag stops the updates.
        Do("move Enemy1 0 0 10", "wait 0.02");
        Assert.True(Near(new Vector3(0, 0, 38), icon.position));
    }

    [Fact]
    public void Grenade_blast_damages_the_player_only_within_11_units()
    {
        // A blast at z 12 leaves the player's health at 100.
        Do("move Grenade 0 0 12", "on Grenade", "wait 0.04");
        Assert.Equal(100, playercontroller.Obj.Healthvalue);
        // Switching the grenade off and on again sets off a new blast: at z 5 it takes 30 health,
        // leaving 70, and shakes the camera.
        Do("off Grenade", "move Grenade 0 0 5", "on Grenade", "wait 0.04");
        Assert.Equal(70, playercontroller.Obj.Healthvalue);
        Assert.Equal("Shake", playercontroller.Obj.Playercamanim.lastTrigger);
        // While the final bullet is on, a blast at the same spot takes no health.
        Do("Player Enablefinalbulletnow", "off Grenade", "on Grenade", "wait 0.04");
        Assert.Equal(70, playercontroller.Obj.Healthvalue);
    }

    [Fact]
    public void Grenade_pointer_shows_its_point_for_a_moment()
    {
        Do("on Grenadepointer");
        Assert.True(Find("Grenadepoint").activeSelf);
        Do("wait 0.2");
        Assert.False(Find("Grenadepoint").activeSelf);
    }
}
