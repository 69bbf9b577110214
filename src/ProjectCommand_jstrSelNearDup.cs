/*
 * Defines the Rhino command jstrSelNearDup, which holds no logic of its own and hands every run to
 * ProjectPlugin along with its Guid, the document and the mode.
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
    public class ProjectCommand_jstrSelNearDup : Command
    {
        public Guid CommandId { get; } = new Guid("641b7086-bbaa-47e6-9a1d-175cbc91a1cd");

        public ProjectCommand_jstrSelNearDup()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrSelNearDup Instance { get; private set; }

        /// <summary>
        /// EnglishName is the name users type at Rhino's command prompt to start this command.
        /// </summary>
        public override string EnglishName => "jstrSelNearDup";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
