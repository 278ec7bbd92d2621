/*
 * Adds a console command that turns a runtime hook on or off. The hook sits on the break-animation
 * callback of breakable objects. While it is active, breaking any object whose name contains "pot"
 * spawns a pot fairy enemy where it broke. The static hook field is the on/off state that the
 * command checks.
 */
using System;
using System.Linq;
using UnityEngine;
using BepInEx;
using Gungeon;
using MonoMod.RuntimeDetour;

namespace DontTrustThePot
{
    [BepInPlugin("modder.etg.oopsallfairies","Oops All Fairies!","1.0.0")]
    [BepInDependency("etgmodding.etg.mtgapi")]

    public class PotModule : BaseUnityPlugin
    {
        /// <summary>
        /// Null means the hook is off; the command checks this field on each call.
        /// </summary>
        private static Hook potfairyhook;

        public void Start()
        {
            ETGModConsole.Commands.AddUnit("saynotopot", delegate (string[] args)
            {
                if (potfairyhook != null)
                {
                    // Disposing removes the detour, so breakables run only their original
                    // callback.
                    potfairyhook.Dispose();
                    potfairyhook = null;
                    ETGModConsole.Log("Smart move");
                    return;
                }
                // GetMethod without binding flags finds only public members, so DoFairy must stay
                // public static with an (orig, self) signature.
                potfairyhook = new Hook(typeof(MinorBreakable).GetMethod("OnBreakAnimationComplete", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance), typeof(PotModule).GetMethod("DoFairy"));
                ETGModConsole.Log("You're fucked lmao");

            });


            ETGModConsole.Log("Oops! All Fairies! Started successfully!").Colors[0] = new Color32(240, 127, 234, 255);
        }
        public static void DoFairy(Action<MinorBreakable> orig, MinorBreakable self) 
        {
            // The original break logic runs first, so the fairy appears after the object finishes
            // breaking.
            orig.Invoke(self);
            // Lowercasing makes the match ignore case, e.g. "Pot_Large" becomes "pot_large" and
            // matches.
            if (!self.name.ToLower().Contains("pot")) { return; }
            PotFairyEngageDoer.InstantSpawn = true;
            var player = GameManager.Instance.PrimaryPlayer;
            var enemy = Game.Enemies["pot_fairy"];
            // The spawn goes into the primary player's current room, at the center of the broken
            // object's sprite.
            AIActor.Spawn(enemy, self.sprite.WorldCenter, player.CurrentRoom);
            ETGModConsole.Log(self.name);

        }
        public class PotBehaviour : MonoBehaviour
        {
            private void FixedUpdate()
            {
            }
        }

        
    }
}
