/*
 * Defines the Rhino command jstrAliasBlock, whose body holds no logic of its own. Each run calls
 * ProjectPlugin.Initialize first and then ProjectPlugin.RunCode, passing the command, its fixed
 * Guid, the document and the run mode.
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
    public class ProjectCommand_jstrAliasBlock : Command
    {
        public Guid CommandId { get; } = new Guid("320612f1-e757-49d2-b6ff-44c146d35c1f");

        public ProjectCommand_jstrAliasBlock()
        {
            Instance = this;
        }

        public static ProjectCommand_jstrAliasBlock Instance { get; private set; }

        public override string EnglishName => "jstrAliasBlock";

        protected override Result RunCommand(RhinoDoc doc, RunMode mode)
        {
            // Initialize runs on every invocation, before RunCode, so RunCode is never reached
            // without it having been called first.
            ProjectPlugin.Initialize();
            return ProjectPlugin.RunCode(this, CommandId, doc, mode);
        }
    }
}
