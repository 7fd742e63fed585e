/*
 * Holds six on/off flags, one per axis direction, and offers ways to set them all at once, from a
 * direction flag set, or by merging another instance, plus a check against a unit grid vector and
 * an editor row per flag.
 */
using SeltaVel.Core.Types;
using SeltaVel.Localisation;
using SeltaVel.Localisation.Runtime.FileManagers.Files;
using SeltaVel.Ui.Layouts;
using Newtonsoft.Json;

namespace SeltaVel.Modding.Types
{
    public class DirectionalChoices
    {
        public static ILocFile _locFile = Loc.GetFile("Modding_Types_DirectionalChoices");

        public bool Up { get; set; }
        public bool Down { get; set; }
        public bool Right { get; set; }
        public bool Left { get; set; }
        public bool Forwards { get; set; }
        public bool Back { get; set; }

        public DirectionalChoices Copy()
        {
            return new DirectionalChoices
            {
                Up = Up, Down = Down, Right = Right, Left = Left, Forwards = Forwards, Back = Back
            };
        }

        /// <summary>
        /// Computed from the six flags and not serialised; true only when every direction is set.
        /// </summary>
        [JsonIgnore]
        public bool IsAll => Up && Down && Right && Left && Forwards && Back;

        public void SetAll(bool b)
        {
            Up = b;
            Down = b;
            Right = b;
            Left = b;
            Forwards = b;
            Back = b;
        }

        /// <summary>
        /// formatString is a composite format whose {0} receives the English direction name, so
        /// "Allow {0}" gives "Allow Up"; the result is the third argument to each flag's editor.
        /// </summary>
        public void GuiEditor(string formatString)
        {
            Up = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Up", @"Up"), Up, string.Format(formatString, @"Up"));
            Down = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Down", @"Down"), Down, string.Format(formatString, @"Down"));
            Right = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Right", @"Right"), Right, string.Format(formatString, @"Right"));
            Left = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Left", @"Left"), Left, string.Format(formatString, @"Left"));
            Forwards = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Forwards", @"Forwards"), Forwards, string.Format(formatString, @"Forwards"));
            Back = MapEditorGuiCommon.BoolEditor(_locFile.Get("Bool_Back", @"Back"), Back, string.Format(formatString, @"Back"));
        }


        /// <summary>
        /// Only turns flags on, never off, so the result is the union with what was already set;
        /// call SetAll(false) first to replace them. Dirs.Forward and Dirs.Backward map to Forwards
        /// and Back.
        /// </summary>
        public void Set(Dirs dirs)
        {
            if (dirs.HasFlag(Dirs.Up)) Up = true;
            if (dirs.HasFlag(Dirs.Down)) Down = true;
            if (dirs.HasFlag(Dirs.Forward)) Forwards = true;
            if (dirs.HasFlag(Dirs.Backward)) Back = true;
            if (dirs.HasFlag(Dirs.Right)) Right = true;
            if (dirs.HasFlag(Dirs.Left)) Left = true;
        }

        /// <summary>
        /// Only the six unit vectors match; zero, diagonal or longer vectors fall through and
        /// return false.
        /// </summary>
        public bool Check(Vector3i v)
        {
            if (v == Vector3i.back) return Back;
            if (v == Vector3i.forward) return Forwards;
            if (v == Vector3i.right) return Right;
            if (v == Vector3i.left) return Left;
            if (v == Vector3i.down) return Down;
            if (v == Vector3i.up) return Up;
            return false;
        }

        /// <summary>
        /// A null argument leaves the flags unchanged; otherwise each flag becomes true if either
        /// side has it.
        /// </summary>
        public void Union(DirectionalChoices other)
        {
            if (other == null) return;
            Up |= other.Up;
            Down |= other.Down;
            Forwards |= other.Forwards;
            Back |= other.Back;
            Right |= other.Right;
            Left |= other.Left;
        }
    }
}
