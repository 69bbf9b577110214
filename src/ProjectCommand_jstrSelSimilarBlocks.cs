/*
 * Defines the Rhino command jstrSelSimilarBlocks, a thin entry point that hands each run to
 * ProjectPlugin, identified by its fixed Guid.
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
    public class ProjectCommand_jstrSelSimilarBlocks : Command
    {
        public Guid CommandId { get; } = new Guid("22a8c3c4-b95f-438a-badb-65c1a74ac591");

        public ProjectCommand_jstrSelSimilarBlocks()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrSelSimilarBlocks Instance { get; private set; }

        public override string EnglishName => "jstrSelSimilarBlocks";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            // The command object itself is passed along with the Guid, so the shared runner
            // receives both the command instance and its id.
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
