using System.Collections.Generic;
using SQLiteNetExtensions.Attributes;
namespace FenteRio.Data.Models
{
    /// <summary>
    /// Root layer of TeamModel: each type inherits its base model.
    /// </summary>
    namespace TeamModel
    {
        public class Team : Base.TeamModel.Team
        {
        }

        public class TeamEmployeeRelation : Base.TeamModel.TeamEmployeeRelation
        {
        }

        public class TransferTemplate : Base.TeamModel.TransferTemplate
        {
            // The group relations of the template, as LocalAccess builds them.
            [OneToMany(CascadeOperations = CascadeOperation.CascadeRead | CascadeOperation.CascadeInsert | CascadeOperation.CascadeDelete)]
            public List<TeamModel.TemplateGroupRelation> lTransferGroup { get; set; }
        }

        public class TemplateGroupRelation : Base.TeamModel.TemplateGroupRelation
        {
        }
    }
}
