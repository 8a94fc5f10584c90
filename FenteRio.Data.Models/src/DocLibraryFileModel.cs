/*
 * Exposes the base document library file model in this namespace without adding members.
 */
using FenteRio.Data.Models.Base;

namespace FenteRio.Data.Models
{
    
    namespace DocLibraryFileModel
    {

        #region DocLibraryFile

        public class DocLibraryFile : Base.DocLibraryFileModel.DocLibraryFile
        {
        }

        #endregion DocLibraryFile
    }
}
