/*
 * Gives each listed SQL data type name an enum member, with values numbered from zero in
 * declaration order.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{

	/// <summary>
	/// An enumeration of all possible SQL data types.
	/// </summary>
	public enum SQLType
	{
		bigint,
		binary,
		bit,
		character,
		date,
		datetime,
		datetime2,
		datetimeoffset,
		decimalnumber,
		floatnumber,
		geography,
		geometry,
		hierarchyid,
		image,
		integer,
		money,
		nchar,
		ntext,
		numeric,
		nvarchar,
		nvarcharmax,
		real,
		smalldatetime,
		smallint,
		smallmoney,
		sql_variant,
		sysname,
		text,
		time,
		timestamp,
		tinyint,
		uniqueidentifier,
		varbinary,
		varbinarymax,
		varchar,
		varcharmax,
		xml,
		/// <summary>
		/// Last member; with default numbering from bigint at zero, its value is 37.
		/// </summary>
		other
	}
}
