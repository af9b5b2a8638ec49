/*
 * A BepInEx plugin that reads four config entries when it loads and turns the two value strings
 * into floats. For each enabled switch, it hooks game methods to scale team money from kills, the
 * blood shrine's gold-to-HP ratio and awarded experience. Every hook scales its value through
 * Calculate, so 0 zeroes the value, a positive factor multiplies it and a negative factor divides
 * it by its magnitude. The hooks are registered once, in Awake.
 */
using System;
using BepInEx;
using UnityEngine;
using RoR2;
using BepInEx.Configuration;
using System.Globalization;


namespace MoneyAndExperienceMultiplier
{
    [BepInDependency("com.bepis.r2api")]
    [BepInPlugin("com.brilavex-priraria.MoneyAndExperienceMultiplier", "MoneyAndExperienceMultiplier", "2.0.1")]
    public class MoneyAndExperienceMultiplier : BaseUnityPlugin
    {
        private static ConfigWrapper<bool> MoneyMultiplierActive { get; set; }

        /// <summary>
        /// The multipliers are kept as strings so StringToFloat can accept both comma and dot
        /// decimals.
        /// </summary>
        private static ConfigWrapper<string> MoneyMultiplierValue { get; set; }

        private static ConfigWrapper<bool> ExperienceMultiplierActive { get; set; }

        private static ConfigWrapper<string> ExperienceMultiplierValue { get; set; }

        public void InitConfig()
        {
            MoneyMultiplierActive = Config.Wrap(
            "Money",
            "----Money multiplier active",
            "If true, the earned money will be multiplied or divided by the given value.\nEnter false to disable this function.\n",
            true);

            MoneyMultiplierValue = Config.Wrap(
            "Money",
            "----Money multiplier value",
            "The script accepts all decimals with or without comma.\nIf you enter 0 you won't earn any money.\nA positive number multiplies. A negative number divides.\n",
            "2.5");

            ExperienceMultiplierActive = Config.Wrap(
            "Experience",
            "----Experience multiplier active",
            "If true, the earned experience will be multiplied or divided by the given value.\nEnter false to disable this function.\n",
            true);

            ExperienceMultiplierValue = Config.Wrap(
            "Experience",
            "----Experience multiplier value",
            "The script accepts all decimals with or without comma.\nIf you enter 0 you won't earn any experience.\nA positive number multiplies. A negative number divides.\n",
            "2.5");
        }

        public float StringToFloat(string toFloat)
        {
            try
            {
                // Swapping ',' for '.' and parsing with the invariant culture makes "2,5" and
                // "2.5" both yield 2.5.
                return float.Parse(toFloat.Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            catch
            {
                // Any parse failure, including a null or empty string, falls back to 1, which
                // makes Calculate return values unchanged.
                return 1;
            }
        }

        public void Awake()
        {
            // The config wrappers are null until InitConfig runs, so it must come before any
            // .Value read.
            InitConfig();
            float moneyMultiplier = StringToFloat(MoneyMultiplierValue.Value);
            float xpMultiplier = StringToFloat(ExperienceMultiplierValue.Value);
            if (MoneyMultiplierActive.Value)
            {
                MultiplyKillingMoney(moneyMultiplier);
                MultiplyBloodShrineMoney(moneyMultiplier);
            }
            if (ExperienceMultiplierActive.Value)
            {
                MultiplyKillingXP(xpMultiplier);
            }
        }

        public void MultiplyKillingMoney(float multiplier)
        {
            On.RoR2.TeamManager.GiveTeamMoney += delegate (On.RoR2.TeamManager.orig_GiveTeamMoney orig, TeamManager self, TeamIndex teamIndex, uint money)
            {
                // Ceiling rounds up, so 3 money with multiplier -2 gives 1.5, which becomes 2.
                money = (uint)Math.Ceiling(Calculate(multiplier, money));
                orig(self, teamIndex, money);
            };
        }

        public void MultiplyKillingXP(float multiplier)
        {
            On.RoR2.ExperienceManager.AwardExperience += delegate (On.RoR2.ExperienceManager.orig_AwardExperience orig, ExperienceManager self, Vector3 origin, CharacterBody body, ulong amount)
            {
                // Here the ulong amount is scaled as a float, rounded up and then cast to uint, so
                // 10 experience with multiplier 2.5 gives 25.
                amount = (uint)Math.Ceiling(Calculate(multiplier, amount));
                orig(self, origin, body, amount);
            };
        }

        public void MultiplyBloodShrineMoney(float multiplier)
        {
            On.RoR2.ShrineBloodBehavior.Start += delegate (On.RoR2.ShrineBloodBehavior.orig_Start orig, ShrineBloodBehavior self)
            {
                // Scales a fixed base of 0.5 rather than the existing field, and sets it before
                // the original Start runs, e.g. multiplier 2.5 gives 1.25 and -2 gives 0.25.
                self.goldToPaidHpRatio = Calculate(multiplier, 0.5F);
                orig(self);
            };
        }

        public float Calculate(float multiplier, float origValue)
        {
            // With -4, the else branch divides by 4, so 10 becomes 2.5.
            if (multiplier == 0)
            {
                return 0;
            }
            else if (multiplier > 0)
            {
                return origValue * multiplier;
            }
            else
            {
                return origValue / Math.Abs(multiplier);
            }
        }
    }
}
