/*
 * Defines the Rhino command jstrEverythingMaterialByLayer, a thin entry point that passes each run
 * to ProjectPlugin. It identifies itself to the shared runner by a fixed Guid.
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
    public class ProjectCommand_jstrEverythingMaterialByLayer : Command
    {
        public Guid CommandId { get; } = new Guid("0a78616f-81b4-47eb-9e18-0ef9a9a12dbc");

        public ProjectCommand_jstrEverythingMaterialByLayer()
        {
            Instance = this;
        }

        /// <summary>
        /// Holds the most recently constructed instance. It stays null until Rhino creates the
        /// command, which normally happens once when the plugin loads.
        /// </summary>
        public static ProjectCommand_jstrEverythingMaterialByLayer Instance { get; private set; }

        public override string EnglishName => "jstrEverythingMaterialByLayer";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
