/*
 * Declares a parameterless delegate type that returns void, for event handlers.
 */
using UnityEngine;

namespace CustomCode {
    public delegate void EmptyEventHandler();

}
