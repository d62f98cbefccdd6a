/*
 * Options control contract: identity and parent identity, display text, state image and a
 * visibility flag, plus activation, validation, saving and a recalculation-needed flag.
 */
using System.Drawing;

namespace BrivoRia.Options
{
    internal interface IOptionsControl
    {
        OCIdentity Identity { get; }

        OCIdentity ParentIdentity { get; }

        bool NeedShow { get; }

        string DisplayText { get; }

        Image StateImage { get; }

        void Activate();

        void Save();

        bool IsValid();

        bool IsDataRecalculationNeeded { get; }
    }
}
