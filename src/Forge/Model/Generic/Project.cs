/*
 * One project's name, id and root folder URN, plus a Guid that stays Guid.Empty unless the
 * response links one.
 */
using Autodesk.Extensions;
using System;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class Project
   {
      public string Name { get; set; }
      public string Id { get; set; }
      public Urn RootFolderUrn { get; set; }
      public Guid Guid { get; set; }
   }
}
