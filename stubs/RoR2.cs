// Stands in for the game's classes and their On.RoR2 hooks: the last hook added runs first, as a detour.
using System;
using RoR2;
using UnityEngine;

namespace RoR2
{
    public enum TeamIndex
    {
        Player
    }

    public class CharacterBody
    {
        public ulong experience;
    }

    public class TeamManager
    {
        public ulong money;

        public void GiveTeamMoney(TeamIndex teamIndex, uint money)
        {
            On.RoR2.TeamManager.GiveTeamMoneyChain(this, teamIndex, money);
        }
    }

    public class ExperienceManager
    {
        public void AwardExperience(Vector3 origin, CharacterBody body, ulong amount)
        {
            On.RoR2.ExperienceManager.AwardExperienceChain(this, origin, body, amount);
        }
    }

    public class ShrineBloodBehavior
    {
        public float goldToPaidHpRatio = 0.5F;

        public void Start()
        {
            On.RoR2.ShrineBloodBehavior.StartChain(this);
        }
    }
}

namespace On.RoR2
{
    public static class TeamManager
    {
        public delegate void orig_GiveTeamMoney(global::RoR2.TeamManager self, TeamIndex teamIndex, uint money);

        public delegate void hook_GiveTeamMoney(orig_GiveTeamMoney orig, global::RoR2.TeamManager self, TeamIndex teamIndex, uint money);

        internal static orig_GiveTeamMoney GiveTeamMoneyChain = (self, teamIndex, money) => self.money += money;

        public static event hook_GiveTeamMoney GiveTeamMoney
        {
            add
            {
                orig_GiveTeamMoney orig = GiveTeamMoneyChain;
                GiveTeamMoneyChain = (self, teamIndex, money) => value(orig, self, teamIndex, money);
            }
            // Removing a hook throws in this stub, while the On.RoR2 events let -= take a hook
            // back off.
            remove => throw new NotSupportedException();
        }
    }

    public static class ExperienceManager
    {
        public delegate void orig_AwardExperience(global::RoR2.ExperienceManager self, Vector3 origin, CharacterBody body, ulong amount);

        public delegate void hook_AwardExperience(orig_AwardExperience orig, global::RoR2.ExperienceManager self, Vector3 origin, CharacterBody body, ulong amount);

        internal static orig_AwardExperience AwardExperienceChain = (self, origin, body, amount) => body.experience += amount;

        public static event hook_AwardExperience AwardExperience
        {
            add
            {
                orig_AwardExperience orig = AwardExperienceChain;
                AwardExperienceChain = (self, origin, body, amount) => value(orig, self, origin, body, amount);
            }
            remove => throw new NotSupportedException();
        }
    }

    public static class ShrineBloodBehavior
    {
        public delegate void orig_Start(global::RoR2.ShrineBloodBehavior self);

        public delegate void hook_Start(orig_Start orig, global::RoR2.ShrineBloodBehavior self);

        /// <summary>
        /// The unhooked Start does nothing in this stub, so goldToPaidHpRatio keeps its initial 0.5
        /// unless a hook changes it.
        /// </summary>
        internal static orig_Start StartChain = self => { };

        public static event hook_Start Start
        {
            add
            {
                orig_Start orig = StartChain;
                StartChain = self => value(orig, self);
            }
            remove => throw new NotSupportedException();
        }
    }
}
