/*
 * Defines the Rhino command jstrPDFexport, which hands each run to ProjectPlugin, identified by
 * its fixed Guid and accompanied by the active document and run mode.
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
    public class ProjectCommand_jstrPDFexport : Command
    {
        public Guid CommandId { get; } = new Guid("8891662a-f99c-4892-bfda-f58044a789e8");

        public ProjectCommand_jstrPDFexport()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrPDFexport Instance { get; private set; }

        public override string EnglishName => "jstrPDFexport";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            // Whatever Result RunCode produces, such as success or cancel, is returned to Rhino
            // unchanged as this command's outcome.
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
