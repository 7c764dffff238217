/*
 * Data classes whose Table and Column attributes give each class a table name and each property a
 * column name. Classes without them, such as VPriceList, VUnit and VOrder, are plain holders.
 * VOrder groups products, a customer and a reference into one object.
 */
using System.Collections.Generic;

namespace Konektor.Common
{
    [Table(Name = "spospl")]
    public class VPayment
    {
        [Column(Name = "_id")]
        public int Id { get; set; }
        [Column(Name = "snazwa")]
        public string Name { get; set; }
    }

    [Table(Name = "__config")]
    public class VConfig
    {
        /// <summary>
        /// The key column is also flagged with Delete, the only property in these classes marked
        /// that way.
        /// </summary>
        [Delete]
        [Column(Name = "cfg_key")]
        public string Name { get; set; }
        [Column(Name = "cfg_val")]
        public string Value { get; set; }
        [Column(Name = "cfg_set")]
        public int Set { get; set; } = 1;
    }
    
    public class VPriceList
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
    
    [Table(Name = "klient")]
    [Where(Name = "cnasz=78")]
    public class VWarehouse
    {
        [Column(Name = "_id")]
        public int Id { get; set; }
        [Column(Name = "snazwaskrocona")]
        public string Name { get; set; }
    }
    
    [Table(Name = "uzytkow")]
    public class VOperator
    {
        [Column(Name = "_id")]
        public int Id { get; set; }
        [Column(Name = "snazwa")]
        public string Name { get; set; }
    }
    
    public class VOrder
    {
        public List<VProduct> Products { get; set; }
        public VCustomer Customer { get; set; }
        public string Reference { get; set; }
    }
    
    [Table(Name = "__stawki_vat")]
    public class VTax
    {
        /// <summary>
        /// Index marks the id column here and in VTaxInsert, the only two classes that use it.
        /// </summary>
        [Index]
        [Column(Name = "_id")]
        public int Id { get; set; }
        [Column(Name = "rstawka")]
        public double Tax { get; set; }
        [Column(Name = "sopispodatku")]
        public string Name { get; set; }
    }
    
    [Table(Name = "stawki_p")]
    public class VTaxInsert
    {
        [Index]
        [Column(Name = "_id")]
        public int Id { get; set; }
        [Column(Name = "sopispodatku")]
        public string Name { get; set; }
        [Column(Name = "sstawkapodatkulubcla")]
        public string Tax { get; set; }
        [Column(Name = "latrybut")]
        public int Attribiute { get; set; } = 66;
    }

    public class VUnit
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
