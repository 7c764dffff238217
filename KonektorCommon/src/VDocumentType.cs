/*
 * Holds four Config-tagged maps, a gross and a net variant for each of two document kinds, keyed
 * by integer with string values.
 */
using System.Collections.Generic;

namespace Konektor.Common
{
    public class VDocumentType
    {

        [Config(Name = "dok_proforma")]
        public Dictionary<int, string> ProformaBrutto { get; set; } = new Dictionary<int, string>();
        [Config(Name = "dok_proforma_n")]
        public Dictionary<int, string> ProformaNetto { get; set; } = new Dictionary<int, string>();
        [Config(Name = "dok_zamow")]
        public Dictionary<int, string> ZamBrutto { get; set; } = new Dictionary<int, string>();
        [Config(Name = "dok_zamow_n")]
        public Dictionary<int, string> ZamNetto { get; set; } = new Dictionary<int, string>();

    }
}
