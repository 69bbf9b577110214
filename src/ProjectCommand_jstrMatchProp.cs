/*
 * Defines the Rhino command jstrMatchProp, which hands every run to ProjectPlugin together with
 * its fixed CommandId, the active document and the run mode.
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
    /// <summary>
    /// The ScriptRunner style lets code running inside this command start other Rhino commands
    /// through RhinoApp.RunScript.
    /// </summary>
    [CommandStyle(Style.ScriptRunner)]
    public class ProjectCommand_jstrMatchProp : Command
    {
        public Guid CommandId { get; } = new Guid("e11b9f3f-1efa-4aa6-baa3-9e37883b7dd5");

        public ProjectCommand_jstrMatchProp()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrMatchProp Instance { get; private set; }

        public override string EnglishName => "jstrMatchProp";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
