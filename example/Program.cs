// Loads the plug-in as the loader does, then does the game's part.
using System;
using RoR2;
using UnityEngine;

new MoneyAndExperienceMultiplier.MoneyAndExperienceMultiplier().Awake();
TeamManager teamManager = new TeamManager();
teamManager.GiveTeamMoney(TeamIndex.Player, uint.Parse(args[0]));
CharacterBody body = new CharacterBody();
new ExperienceManager().AwardExperience(new Vector3(), body, ulong.Parse(args[1]));
ShrineBloodBehavior shrine = new ShrineBloodBehavior();
shrine.Start();
Console.WriteLine($"money {teamManager.money}, experience {body.experience}, gold per health {shrine.goldToPaidHpRatio}");
