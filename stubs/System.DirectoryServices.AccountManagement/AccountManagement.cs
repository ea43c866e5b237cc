// Stand-in for System.DirectoryServices.AccountManagement (absent from Mono): the machine's users
// (/etc/passwd) and groups, read from and saved to the system's group database (/etc/group, or GROUP_FILE).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace System.DirectoryServices.AccountManagement
{
    public enum ContextType
    {
        Machine = 0
    }

    public class PrincipalContext : IDisposable
    {
        public PrincipalContext(ContextType contextType)
        {
        }

        internal static string GroupFile => Environment.GetEnvironmentVariable("GROUP_FILE") ?? "/etc/group";

        public void Dispose()
        {
        }
    }

    public abstract class Principal : IDisposable
    {
        public string Name { get; protected set; }

        public override string ToString() => Name;

        public void Dispose()
        {
        }
    }

    public class UserPrincipal : Principal
    {
        internal string PrimaryGroupId { get; private set; }

        /// <summary>The account running this process.</summary>
        public static UserPrincipal Current => FindByIdentity(null, Environment.UserName);

        public static UserPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            var fields = File.ReadLines("/etc/passwd").Select(l => l.Split(':')).FirstOrDefault(f => f[0] == identityValue);
            return fields == null ? null : new UserPrincipal { Name = fields[0], PrimaryGroupId = fields[3] };
        }
    }

    public class GroupPrincipal : Principal
    {
        /// <summary>
        /// Windows' well-known groups by SID, and the group here that grants the same right:
        /// Hyper-V Administrators use the hypervisor, as the kvm group does.
        /// </summary>
        private static readonly Dictionary<string, string> wellKnownGroups = new Dictionary<string, string> { { "S-1-5-32-578", "kvm" } };
        private string[] fields;

        public PrincipalCollection Members { get; private set; }

        public static GroupPrincipal FindByIdentity(PrincipalContext context, string identityValue)
        {
            var name = wellKnownGroups.TryGetValue(identityValue, out var groupName) ? groupName : identityValue;
            var fields = File.ReadLines(PrincipalContext.GroupFile).Select(l => l.Split(':')).FirstOrDefault(f => f[0] == name);
            return fields == null ? null : new GroupPrincipal { Name = name, fields = fields, Members = new PrincipalCollection(fields[2], fields[3]) };
        }

        /// <summary>Writes the group's line back with its members.</summary>
        public void Save()
        {
            fields[3] = string.Join(",", Members.Names);
            var lines = File.ReadAllLines(PrincipalContext.GroupFile).Select(l => l.Split(':')[0] == Name ? string.Join(":", fields) : l);
            File.WriteAllLines(PrincipalContext.GroupFile, lines.ToArray());
        }
    }

    public class PrincipalCollection
    {
        private readonly string groupId;

        internal PrincipalCollection(string groupId, string members)
        {
            this.groupId = groupId;
            Names = members.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }

        internal List<string> Names { get; }

        /// <summary>A user is a member when listed or when it is the user's primary group.</summary>
        public bool Contains(Principal principal) => Names.Contains(principal.Name) || (principal as UserPrincipal)?.PrimaryGroupId == groupId;

        public void Add(Principal principal) => Names.Add(principal.Name);
    }
}
