// Stands in for Google.Apis.Tasks.v1 (TasksService), which is not served here: the service and the
// scope the library names. Requests go to the initializer's BaseUri when one is set.
using System.Collections.Generic;
using Google.Apis.Services;

namespace Google.Apis.Tasks.v1
{
    public class TasksService : BaseClientService
    {
        public TasksService(Initializer initializer) : base(initializer) { }

        public override string Name => "tasks";
        public override string BaseUri => GetEffectiveUri(BaseUriOverride, "https://tasks.googleapis.com/");
        public override string BasePath => "";
        public override string BatchUri => GetEffectiveUri(null, "https://tasks.googleapis.com/batch");
        public override string BatchPath => "batch";
        public override IList<string> Features => new string[0];

        public class Scope
        {
            /// <summary>Create, edit, organize and delete all tasks.</summary>
            public const string Tasks = "https://www.googleapis.com/auth/tasks";
        }
    }
}
