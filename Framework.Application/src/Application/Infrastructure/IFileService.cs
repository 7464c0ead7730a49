/*
 * Declares a file handler identified by a module ID and a dispatch Type, whose New, Load and Save
 * each return a bool.
 */
using System;

namespace Framework.Application.Infrastructure
{
    public interface IFileService
    {
        int ModuleID { get; }
        Type Dispatch { get; }

        bool New(string source);
        bool Load(string source);
        bool Save(string target);
    }
}
