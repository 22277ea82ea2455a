/*
 * Two records describe a company's cloud link: CloudView holds what the status card shows, and
 * LinkTarget holds either an existing tenant id or, when that id is null, the name and tax number
 * for a new workspace.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;
using System.Text.Json.Serialization;
using TallyConnector.Core.Tally;

namespace TallyConnector.Core.Cloud
{
    /// <summary>What the Cloud card needs to draw.</summary>
    public sealed record CloudView(
        bool   Linked,
        string?   TenantName = null,
        string?   LastUploadAt = null,
        string?   LastError = null,
        LastResult? LastResult = null,
        bool   Refused = false,
        int    PendingMonths = 0,
        bool   PendingMasters = false);

    /// <summary>
    /// What to link this company TO.
    /// </summary>
    public sealed record LinkTarget(
        string? TenantId,
        string? NewName  = null,
        string? NewGstin = null)
    {
        /// <summary>
        /// Only a null TenantId marks a new workspace.
        /// </summary>
        public bool IsNew => TenantId is null;

        public static LinkTarget Existing(string tenantId) => new(tenantId);
        /// <summary>
        /// NewGstin keeps the tax number only when it has exactly 15 characters; otherwise it is
        /// null.
        /// </summary>
        public static LinkTarget New(Company c) => new(
            null,
            c.Name,
            c.Gstin is { Length: 15 } g ? g : null);
    }
}
