/*
 * Defines the Rhino command jstrPushToSurface, a thin entry point whose run calls
 * ProjectPlugin.Initialize and then ProjectPlugin.RunCode with this command's fixed Guid.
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
    public class ProjectCommand_jstrPushToSurface : Command
    {
        public Guid CommandId { get; } = new Guid("8a55662f-5eca-463f-8190-0f51879d7b62");

        public ProjectCommand_jstrPushToSurface()
        {
            // Instance is assigned only here, so reading it before Rhino constructs the command
            // yields null.
            Instance = this;
        }

        public static ProjectCommand_jstrPushToSurface Instance { get; private set; }

        public override string EnglishName => "jstrPushToSurface";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
