using System;
using System.Collections.Generic;
using SeltaVel.Core.Constants;
using SeltaVel.Core.Logger;
using SeltaVel.Core.Timing;
using SeltaVel.Core.UnityCallbacks;
using SeltaVel.Modding.Managing;
using SeltaVel.Modding.Ui;
using SeltaVel.Ui.Displayer;
using UnityEngine;

namespace SeltaVel.Modding.Start
{
    // The engine's part: boots the subsystem as the game does and runs its frames.
    public static class GameFrame
    {
        private static bool _booted;

        public static bool RestartRequested { get; private set; }

        static GameFrame()
        {
            // Subscribed once for the process. The flag is cleared again only by Boot.
            UnityInterface.RestartRequested += () => RestartRequested = true;
        }

        public static void Boot(string gameFolder)
        {
            // A second Boot tears down what the previous one built before booting again.
            if (_booted)
            {
                ConfigurationManager.Instance.TearDown();
                Core.TestTearDown.TearDownAll();
            }
            // Made absolute here, so a relative folder is resolved against the current directory
            // at boot time.
            Get.GameFolder = System.IO.Path.GetFullPath(gameFolder);
            AdvLogger.LogInfo("Booting on game folder " + Get.GameFolder);
            Get.IsInGame = true;
            // made on first use: the loader loads the plugins, the manager the mods and the configuration
            _ = PluginLoader.Instance;
            _ = ConfigurationManager.Instance;
            _booted = true;
            // Cleared after the new boot, so a restart request from the previous run does not
            // carry over.
            RestartRequested = false;
            ModdingGui.Instance.ActivateGui();
        }

        // One frame: the line is that frame's input ("click <text>", or "type <label> = <text>"; anything else, none).
        public static List<string> Run(string input)
        {
            if (input.StartsWith("click "))
            {
                EngineFrame.QueueClick(input.Substring(6));
            }
            else if (input.StartsWith("type ") && input.IndexOf(" = ", StringComparison.Ordinal) >= 5)
            {
                // The first " = " splits the line, so the text may hold " = " but the label
                // cannot. "type Name = Bob" finds " = " at 9, giving label "Name" and text "Bob".
                int split = input.IndexOf(" = ", StringComparison.Ordinal);
                EngineFrame.QueueTyping(input.Substring(5, split - 5), input.Substring(split + 3));
            }
            else if (input.Trim().Length > 0)
            {
                AdvLogger.LogWarning("Input not understood, running the frame without it: " + input);
            }
            // Callbacks run before the frame is drawn, so their effects show in this frame's
            // controls.
            GameEvents.Callbacks.RunMainThreadCallbacks();
            return EngineFrame.RunFrame(GuiDisplayer.DrawAll);
        }
    }
}
