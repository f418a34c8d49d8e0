/*
 * Six related-table parts, numbered zero to five in order; a default value is
 * BusinessObjectBaseWritePrivateMembers.
 */
using CodeGenAPI451;
namespace CodeGenAPI451
{
	public enum RelatedTablePart
	{
		BusinessObjectBaseWritePrivateMembers,
		BusinessObjectBaseWriteProperties,
		DataLayerBaseWriteSelectAllRelatedMethods,
		DataLayerBaseWriteSelectByPrimaryKeyMethod,
		DataLayerBaseWriteSelectSharedMethod,
		CodeExampleSelects
	}
}
