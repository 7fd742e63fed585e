/*
 * Draws the mod-management screen as up to five IMGUI panels, rebuilt every frame from the shared
 * Selection state. OnGui always draws the options and mod-list panels. The component-type tabs and
 * the component list appear only once a mod is selected, and the editor only once a component is
 * selected, so each choice unlocks the next panel. Buttons act directly on ConfigurationManager's
 * mod list, and the per-type containers handle adding, copying, pasting and removing components.
 * Deletion and restart ask for confirmation through pop-ups whose callbacks run later, after the
 * user answers.
 */
using SeltaVel.Core.Collections;
using SeltaVel.Core.UiSounds;
using SeltaVel.Ftd.Maps.Editors;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Modding.Containers;
using SeltaVel.Modding.Managing;
using SeltaVel.Ui.Consoles;
using SeltaVel.Ui.Displayer;
using SeltaVel.Ui.Displayer.Types;
using SeltaVel.Ui.Layouts;
using SeltaVel.Ui.Special.PopUps;
using SeltaVel.Ui.Tips;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;



namespace SeltaVel.Modding.Ui
{
    public class ModdingGui : SingletonGui
    {
        /// <summary>
        /// Static and shared by every instance; each label below passes a key together with an
        /// English fallback text.
        /// </summary>
        public static ILocFile _locFile = Loc.GetFile("Modding_UI_ModdingGUI");

        private static ModdingGui _instance = null;
        /// <summary>
        /// Created lazily on first access. Because TearDown clears the field, the next access after
        /// a teardown builds a fresh instance, which re-reads the layout asset and registers with
        /// events again.
        /// </summary>
        public static ModdingGui Instance { get { return _instance ?? (_instance = new ModdingGui()); } }

        /// <summary>
        /// Layout asset read once in the constructor; it supplies the rectangle of each panel.
        /// </summary>
        private SO_ModdingGui _s = null;

        /// <summary>
        /// Holds the selected Mod, Container and Component that every panel reads and writes.
        /// Setting a level to null hides the panels that depend on it from the next frame on.
        /// </summary>
        private GuiSelections Selection = new GuiSelections();

        /// <summary>
        /// Scroll positions must outlive a frame because IMGUI redraws everything each frame.
        /// BeginScrollView returns the updated position, which is stored back into the field.
        /// </summary>
        private Vector2 _componentEditScroll;

        private Vector2 _modSelectScroll;

        private Vector2 _componentSelectScroll;

        private Vector2 _componentTypeSelectScroll;

        private ModdingGui() : base()
        {
            _s = R_Modding.SO_ModdingGui.Get();
            this.RegisterWithEvents();
        }

        protected override void TearDown()
        {
            base.TearDown();
            // Clearing the static reference lets Instance construct a new GUI the next time it is
            // used.
            _instance = null;
        }

        public override void SetGuiSettings()
        {
            // Blurs the scene behind the menu and pauses play while it is open.
            base.GuiSettings.ApplyBlur = true;
            base.GuiSettings.PausesPlay = true;
            base.GuiSettings.Use1280by800 = false;
        }

        public override void OnGui()
        {
            // Order matters: the options and mod list are always drawn, and the nested null checks
            // hide the panels whose parent selection is empty.
            this.Gui_Options();
            this.Gui_ModSelect();

            if (this.Selection.Mod != null)
            {
                this.Gui_ComponentTypeSelect();
                this.Gui_ComponentSelect();

                if (this.Selection.Component != null)
                {
                    this.Gui_ComponentEditing();
                }
            }
        }

        private void Gui_Options()
        {
            // The panel opened here is closed by the GUILayout.EndArea at the end of this method,
            // so every path through the method must reach that call.
            MapEditorGuiCommon.BeginPanel(this._s.R_OptionsPanel.Unscale(), new GUIContent(_locFile.Get("Panel_Options", "Options"), "options"));
            if (this.Selection.Mod != null)
            {
                GUILayout.FlexibleSpace();
                if (MapEditorGuiCommon.NewButton(_locFile.Format("Button_Save", "Save {0} to disk", this.Selection.Mod.Header.ComponentId.Name), new ToolTip(_locFile.Get("Button_Save_Tip", "Save all of the configuration files of this mod to disk"))))
                {
                    // Saves only the selected mod; the "Save all mods" button further down loops
                    // over every mod.
                    this.Selection.Mod.Save();
                }
                GUILayout.FlexibleSpace();
                // Both branches update the in-memory Disabled flag and the persisted ModDisabler
                // set, then write that set out. Per the labels, the change takes effect only after
                // a restart.
                if (this.Selection.Mod.Header.Disabled)
                {
                    if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_EnableAfterRestart", "Enable {0} after restart", this.Selection.Mod.Header.ComponentId.Name), new ToolTip(_locFile.Get("Button_EnableAfterRestart_Tip", "The mod is currently disabled. Click to enable it after the game restarts"))))
                    {
                        ModDisabler.DisabledMods.Remove(this.Selection.Mod.Header.ComponentId.Guid);
                        this.Selection.Mod.Header.Disabled = false;
                        ModDisabler.WriteDisabledMods();
                    }
                }
                else
                {
                    if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_DisableAfterRestart", "Disable {0} after restart", this.Selection.Mod.Header.ComponentId.Name), new ToolTip(_locFile.Get("Button_DisableAfterRestart_Tip", "The mod is currently enabled. Click to disable it after the game restarts"))))
                    {
                        ModDisabler.DisabledMods.Add(this.Selection.Mod.Header.ComponentId.Guid);
                        this.Selection.Mod.Header.Disabled = true;
                        ModDisabler.WriteDisabledMods();
                    }
                }

                // Don't allow the core mod to be deleted
                if (!this.Selection.Mod.Header.Core)
                {
                    GUILayout.FlexibleSpace();
                    if (MapEditorGuiCommon.DeleteButton(_locFile.Format("Button_DeleteFromDrive", "DELETE {0} FROM DRIVE", this.Selection.Mod.Header.ComponentId.Name), new ToolTip(_locFile.Get("Button_DeleteFromDrive_Tip", "Delete this mod from the hard disk. Once completed you will want to restart FtD."))))
                    {
                        // The folder is captured now because the confirmation callback runs in a
                        // later frame, once the user answers the pop-up.
                        var folder = this.Selection.Mod.Header.ModDirectoryWithSlash;

                        GuiPopUp.Instance.Add(new PopupConfirmation(_locFile.Get("Popup_ModDeletion", "Mod deletion"), _locFile.Format("Popup_ModDeletion_Tip", "Are you sure you want to delete {0}", folder), (bool b) =>
                        {
                            if (b)
                            {
                                // Deletion is recursive. If the folder is already gone, nothing
                                // happens, and the mod stays both listed and selected.
                                if (Directory.Exists(folder))
                                {
                                    Directory.Delete(folder, true);
                                    GUISoundManager.GetSingleton().PlayBeep();
                                    // Removing the mod and clearing the selection makes the next
                                    // frame hide the type, component and editor panels.
                                    ConfigurationManager.Instance.Modifications.Remove(Selection.Mod);
                                    Selection.Mod = null;
                                }
                            }
                        }));
                    }
                }
            }
            GUILayout.FlexibleSpace();
            if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_SaveAllMods", "Save all mods to disk"), new ToolTip(_locFile.Get("Button_SaveAllMods_Tip", "Save all of the configuration files of all mods to disk"))))
            {
                // Iterates every loaded mod, whatever is currently selected.
                foreach (var mod in ConfigurationManager.Instance.Modifications)
                {
                    mod.Save();
                }
            }
            GUILayout.FlexibleSpace();
            if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_ReloadAllMods", "Reload all mods"), new ToolTip(_locFile.Get("Button_ReloadAllMods_Tip", "Reload everything from disk"))))
            {
                ConfigurationManager.Instance.Load();
            }
            GUILayout.FlexibleSpace();
            if (MapEditorGuiCommon.StandardButton(_locFile.Get("Button_Rebuild", "Rebuild the configuration"), new ToolTip(_locFile.Get("Button_Rebuild_Tip", "Applies your changes (without saving them) so that the game is now using the current state of all the mods."))))
            {
                ConfigurationManager.Instance.BuildConfiguration();
            }
            // Offered only in debug builds. It runs DeleteUnusedAssets on every mod.
            if (Debug.isDebugBuild)
            {
                GUILayout.FlexibleSpace();
                if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteUnusedAssets", "Delete unused assets"), new ToolTip(_locFile.Get("Button_DeleteUnusedAssets_Tip", "Deletes any assets in the asset folder that no component specifically tags as used"))))
                {
                    foreach (var mod in ConfigurationManager.Instance.Modifications)
                    {
                        mod.DeleteUnusedAssets();
                    }
                }
            }
            GUILayout.FlexibleSpace();
            if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_RestartGame", "Restart game"), new ToolTip(_locFile.Get("Button_RestartGame_Tip", "Restarts the game"))))
            {
                // Uses custom confirm and cancel labels; the game restarts only when the user
                // confirms.
                GuiPopUp.Instance.Add(new PopupConfirmation(_locFile.Get("Popup_GameRestart", "Game restart"), _locFile.Get("Popup_GameRestart_Tip", "Are you sure you want to restart the game? Are all your mods saved?"), (bool b) =>
                {
                    if (b)
                    {
                        GUISoundManager.GetSingleton().PlayBeep();
                        SeltaVel.Core.UnityCallbacks.UnityInterface.RestartGame();
                    }
                }, _locFile.Get("Popup_GameRestart_Restart", "Restart game"), _locFile.Get("Popup_GameRestart_Cancel", "Cancel")));
            }
            GUILayout.FlexibleSpace();
            if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_ExitThisMenu", "Exit this menu"), new ToolTip(_locFile.Get("Button_ExitThisMenu_Tip", "Close down the mod creation UI"))))
            {
                this.DeactivateGui(GuiDeactivateType.DeactivateGuiHasBeenCalled);
            }
            // The close icon, sized to the options panel width, deactivates the menu just like the
            // exit button; only this path plays a beep.
            if (GuiCommon.DisplayCloseButton((int)this._s.R_OptionsPanel.Unscale().width))
            {
                this.DeactivateGui(GuiDeactivateType.DeactivateGuiHasBeenCalled);
                GUISoundManager.GetSingleton().PlayBeep();
            }
            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }

        private void Gui_ModSelect()
        {
            MapEditorGuiCommon.BeginPanel(this._s.R_ModSelectionPanel.Unscale(), new GUIContent(_locFile.Get("Panel_Select", "Select your mod")));
            this._modSelectScroll = GUILayout.BeginScrollView(_modSelectScroll);
            // Sorted by name on every frame. Selection is compared by reference, so the highlight
            // follows the same mod object wherever it sorts.
            foreach (var mod in ConfigurationManager.Instance.Modifications.OrderBy(x => x.Header.ComponentId.Name))
            {
                bool selected = mod == this.Selection.Mod;
                if (MapEditorGuiCommon.ObjectForSelection(mod.Header.ComponentId.Name, new ToolTip(mod.Header.Description.ToString()), selected, mod.Header.Disabled, false))
                {
                    // Clicking the mod that is already selected deselects it. For example,
                    // clicking A selects A, and clicking A again sets Mod to null, which hides
                    // every dependent panel.
                    this.Selection.Mod = selected ? null : mod;
                }
            }

            if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewMod", "Add a new mod"), new ToolTip(_locFile.Get("Button_NewMod_Tip", "Add a new mod"))))
            {
                // The callback receives the entered text and whether the user confirmed. A mod is
                // created only on confirmation with a non-empty name, and the new mod becomes the
                // selection at once.
                GuiPopUp.Instance.Add(new PopupTextInput(
                        _locFile.Get("Popup_Name", "Name your mod"),
                        _locFile.Get("Popup_Name_Tip", "Please enter a name for your mod. It will be saved into a folder of this name. Keep the name short and simple but unique."),
                        _locFile.Get("Popup_Name_Desc", "New mod name"),
                        _locFile.Get("Popup_Name_Desc2", "Mod name:"),
                        (s, b) => {
                            if (b)
                            {
                                if (!string.IsNullOrEmpty(s))
                                {
                                    Selection.Mod = ConfigurationManager.Instance.AddNewMod(s);
                                }
                            }
                        }
                    ));
            }
            // The scroll view is closed before the area because it was opened inside it.
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }

        private void Gui_ComponentTypeSelect()
        {
            MapEditorGuiCommon.BeginPanel(this._s.R_ComponentTypeSelectPanel.Unscale(), new GUIContent(_locFile.Get("Panel_ComponentType", "Select your component type")));
            this._componentTypeSelectScroll = GUILayout.BeginScrollView(_componentTypeSelectScroll);
            // The Mod Settings tab is represented by a null Container. Gui_ComponentSelect
            // therefore draws nothing while this tab is active.
            GuiCommon.SubTabButton(_locFile.Get("Button_ModSettings", "Mod Settings"), Selection.Container == null, () => { Selection.Container = null; }, new ToolTip(_locFile.Get("Button_ModSettings_Tip", "View and edit mod information")));

            // One tab is drawn per container in the mod's TypeDictionary, in the dictionary's
            // enumeration order. Clicking a tab makes that container the selection.
            foreach (var item in this.Selection.Mod.TypeDictionary.Values)
            {
                var content = item.UiContent;
                GuiCommon.SubTabButton(content.Display, this.Selection.Container == item, () => {
                    this.Selection.Container = item;
                }, content.Tip);
            }
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }

        private void Gui_ComponentSelect()
        {
            // Returns before BeginPanel, so no EndArea is needed on this path.
            if (this.Selection.Container == null)
            {
                return;
            }
            MapEditorGuiCommon.BeginPanel(this._s.R_ComponentSelectPanel.Unscale(), new GUIContent(_locFile.Get("Panel_Select2", "Select a component to edit")));
            this._componentSelectScroll = GUILayout.BeginScrollView(_componentSelectScroll);
            List<IModComponent> components = this.Selection.Container.IComponents;
            for (int i = 0; i < components.Count; i++)
            {
                var item = components[i];
                bool selected = item == this.Selection.Component;
                if (MapEditorGuiCommon.ObjectForSelection(item.ComponentId.Name, new ToolTip(item.Description.ToString()), selected, false, false))
                {
                    // Same toggle as in the mod list: clicking the selected component clears it.
                    this.Selection.Component = selected ? null : item;
                }
            }

            if (MapEditorGuiCommon.NewButton(_locFile.Get("Button_NewComponent", "Add a new component"), new ToolTip(_locFile.Get("Button_NewComponent_Tip", "Add a new component of the selected type to this mod"))))
            {
                // The new component is selected immediately. OnGui checks Component after this
                // method returns, so the editor for the new component appears in this same frame.
                this.Selection.Component = this.Selection.Container.AddNew();
            }
            
            // Extra
            this.Selection.Container.AddExtraComponentGenerationOptions(this.Selection.Mod);

            if (this.Selection.Component != null)
            {
                if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_DeleteSelectedComponentPermanently", "Delete selected component permanently"), new ToolTip(_locFile.Get("Button_DeleteSelectedComponentPermanently_Tip", "Permanently delete this component"))))
                {
                    // Clearing the selection right after removal means the copy/paste block below
                    // is skipped for the rest of this frame.
                    this.Selection.Container.RemoveComponent(Selection.Component);
                    this.Selection.Component = null;
                }
            }
            if (this.Selection.Component != null)
            {
                if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_Copy", "Copy {0}", this.Selection.Component.ComponentId.Name), new ToolTip(_locFile.Get("Button_Copy_Tip", "Copy this component to your clipboard so that you can paste it into another mod."))))
                {
                    this.Selection.Container.CopyAComponent(this.Selection.Component);
                }
                // Paste is offered only when the container reports a stored copy, and only while
                // some component is selected.
                if (this.Selection.Container.HasACopy())
                {
                    if (MapEditorGuiCommon.StandardButton(_locFile.Format("Button_Paste", "Paste {0}", this.Selection.Container.GetCopiedComponentName()), new ToolTip(_locFile.Get("Button_Paste_Tip", "Paste the component from your clipboard onto the end of this component list."))))
                    {
                        this.Selection.Container.PasteTheComponent();
                    }
                }
            }

            if (MapEditorGuiCommon.DeleteButton(_locFile.Get("Button_RemoveComponents", "Remove components which are unreferenced."), new ToolTip(_locFile.Get("Button_RemoveComponents_Tip", "Soft delete components that have no references to them. The number of references is the (+X) value after their name. The change will only take effect when you save the mod."))))
            {
                // Acts on every component in the current container. Per its tooltip, the removal
                // is a soft delete that takes effect on save.
                this.Selection.Container.RemoveUnreferencedComponents();
            }
            
            // Container-specific extra controls, drawn inside the same scroll view before it is
            // closed.
            this.Selection.Container.OnGuiExtra(this.Selection.Mod);
            GUILayout.EndScrollView();
            GUILayout.EndArea();
        }

        private void Gui_ComponentEditing()
        {
            MapEditorGuiCommon.BeginPanel(this._s.R_ComponentEditPanel.Unscale(), new GUIContent(_locFile.Format("Panel_Editor", "{0} Editor", this.Selection.Component.ComponentId.Name)));
            this._componentEditScroll = GUILayout.BeginScrollView(_componentEditScroll);

            // The component draws its own editing fields inside the scroll view.
            this.Selection.Component.GuiEditor();

            GUILayout.EndScrollView();
            GUILayout.EndArea();

            // Called after EndArea, so anything it draws is placed outside the editor panel's
            // bounds.
            this.Selection.Component.GuiAfterwardsOutOfBox();
        }
    }
}
