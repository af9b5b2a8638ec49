/*
 * Tests that run the plug-in's Awake against a config file and then call the game methods it
 * hooks, checking both what Awake writes to the file and the amounts that come out. The first test
 * depends on launch order. Awake reads the file that the earlier launch wrote and the test then
 * edited.
 */
using System.IO;
using RoR2;
using UnityEngine;
using Xunit;

namespace MoneyAndExperienceMultiplier.Tests
{
    public class MoneyAndExperienceMultiplierTests
    {
        [Fact]
        public void LaunchesWriteTheSettingsAndReadAnEditAtTheNext()
        {
            // The hooks are static: the first launch adds none, the second all.
            string path = "BepInEx/config/com.brilavex-priraria.MoneyAndExperienceMultiplier.cfg";
            Directory.CreateDirectory("BepInEx/config");
            // Only the two active keys are given, so Awake must add the remaining keys with their
            // defaults and descriptions.
            File.WriteAllText(path, "[Money]\n----Money multiplier active = false\n[Experience]\n----Experience multiplier active = false\n");
            new MoneyAndExperienceMultiplier().Awake();
            string written = File.ReadAllText(path);
            // The 2.5 default is written straight after its description's last line, which ends in
            // "divides."
            Assert.Contains("divides.\n----Experience multiplier value = 2.5", written);
            TeamManager teamManager = new TeamManager();
            teamManager.GiveTeamMoney(TeamIndex.Player, 3);
            Assert.Equal(3UL, teamManager.money);

            // This turns both multipliers on and sets the money value to -4, leaving the
            // experience value at its default of 2.5.
            File.WriteAllText(path, written.Replace("false", "true").Replace("Money multiplier value = 2.5", "Money multiplier value = -4"));
            new MoneyAndExperienceMultiplier().Awake();
            teamManager.GiveTeamMoney(TeamIndex.Player, 3);
            CharacterBody body = new CharacterBody();
            new ExperienceManager().AwardExperience(new Vector3(), body, 100);
            ShrineBloodBehavior shrine = new ShrineBloodBehavior();
            shrine.Start();
            // The first grant added 3. With -4, the second grant of 3 adds only 1, for 4.
            // Experience 100 × 2.5 gives 250. The shrine's 0.5 becomes a quarter of itself, 0.125.
            Assert.Equal(4UL, teamManager.money);
            Assert.Equal(250UL, body.experience);
            Assert.Equal(0.125F, shrine.goldToPaidHpRatio);
        }

        [Fact]
        public void ValueRulesForCommasUnreadableTextAndZero()
        {
            MoneyAndExperienceMultiplier plugin = new MoneyAndExperienceMultiplier();
            // A comma reads as a decimal point, so "2,5" gives 2.5, while "1,000.5" gives 1.
            Assert.Equal(2.5F, plugin.StringToFloat("2,5"));
            Assert.Equal(1, plugin.StringToFloat("1,000.5"));
            Assert.Equal(0, plugin.Calculate(0, 10));
        }
    }
}
