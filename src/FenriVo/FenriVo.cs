/*
 * Declares a parameterless delegate type that returns void, in this namespace.
 */
using System;
using UnityEngine;
using LitJson;
using WebUtils;
using Predicate = System.Predicate<string>;

namespace FenriVo {
    public delegate void EmptyEventHandler();
}
