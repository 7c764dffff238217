/*
 * Base for stored records: a LiteDB document id plus local creation time.
 */
using LiteDB;
using System;

namespace Konektor.PrestaShop.Model
{
    public class ModelCore
    {
        [BsonId]
        public Guid Guid { get; set; }
        public DateTime CreatedAt { get; set; } = DateTime.Now;
    }
}
