/*
 * Holds a definition's id, its optional parent id, a description and a name kept in
 * DefinitionNeme.
 */
using System;

namespace BrivoRia.BusinessLayer.Entities
{
   public class FormatDefinition
    {
       public Guid DefinitionId { get; set; }
       public Guid? DefinitionParentId{ get; set; }
       public string DefinitionDescription { get; set; }
       public string DefinitionNeme { get; set; }
    }
}
