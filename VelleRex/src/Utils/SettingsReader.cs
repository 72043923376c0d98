/*
 * Interfaces for a key-value settings store and for reading, validating and writing it. Read and
 * Write accept no validator, one, or a list. Validate has no return value, so a validator must
 * report a rejection some other way, such as an exception.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using log4net;
using Obbera.Base;
using ZIVDriverCommon;
using System.Resources;
using VelleRex.Utils;

namespace VelleRex.Utils
{ 
    public interface ISettings
    {
        bool HasValue(string valueId);
        Object GetValue(string valueId);
        void SetValue(string valueId, Object value);

        int Count { get; }
    }

    public interface ISettingsReader
    {
        ISettings Read();

        ISettings Read(ISettingsValidator validator);

        ISettings Read(List<ISettingsValidator> validators);
    }

    public interface ISettingsValidator
    {
        void Validate(ISettings settings);
    }

    public interface ISettingsWriter
    {
        void Write(ISettings settings);

        void Write(ISettings settings, ISettingsValidator validator);

        void Write(ISettings settings, List<ISettingsValidator> validators);
    }
}
