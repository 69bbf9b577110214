/*
 * Defines the Rhino command jstrMultiMatchMapping, whose run is only a call to
 * ProjectPlugin.Initialize followed by a call to ProjectPlugin.RunCode.
 */
using System;
using Rhino;
using Rhino.Commands;
using Rhino.Collections;
using Rhino.DocObjects;
using Rhino.Geometry;
using Rhino.Input;

namespace RhinoCodePlatform.Rhino3D.Projects.Plugin
{
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_jstrMultiMatchMapping : Command
    {
        /// <summary>
        /// This Guid is the value RunCode receives to tell the commands apart, so each command
        /// class carries a different one.
        /// </summary>
        public Guid CommandId { get; } = new Guid("b7f39d82-7da1-4545-8243-cf3db3a8f43c");

        public ProjectCommand_jstrMultiMatchMapping()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrMultiMatchMapping Instance { get; private set; }

        public override string EnglishName => "jstrMultiMatchMapping";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
