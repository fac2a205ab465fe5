/*
 * Represents a language in the object pool, keyed by its code, with a flag for whether texts can
 * be maintained in it. The description is not stored but derived on each read from the .NET
 * culture matching the code. Pool updates copy the flag in addition to whatever the base class
 * copies.
 */
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Master
{
[Metadata("Language")]
public class Language : PooledMasterModel<string, Language>
{
  private bool textsMaintainable;

  public override string Key
  {
    get => this.Code;
    protected set => this.Code = value;
  }

  [Metadata("LANGUAGE")]
  public string Code
  {
    get => this.code;
    set => this.Set<string>(ref this.code, value, nameof (Code));
  }

  [Metadata("LANGUAGE_DESCRIPTION")]
  public string Description
  {
    get
    {
      try
      {
        // Looks up the framework culture for the code and returns its display name; an unknown
        // code throws CultureNotFoundException, which is caught below so the description becomes
        // empty.
        return CultureInfo.GetCultureInfo(this.code).DisplayName;
      }
      catch (CultureNotFoundException)
      {
        return string.Empty;
      }
    }
  }

  [Metadata("TEXTS_MAINTAINABLE")]
  public bool TextsMaintainable
  {
    get => this.textsMaintainable;
    set => this.Set<bool>(ref this.textsMaintainable, value, nameof (TextsMaintainable));
  }

  public string Id { get; private set; }

  private string code = string.Empty;

  public Language()
  {
  }

  public Language(string key)
    : base(key)
  {
  }

  public override string ToString() => this.Code != null ? this.Code : string.Empty;

  public override string GetKeyDescription()
  {
    // Uses Code, the key; Id is never set.
    return Resource.XFLD_SidePanel_DisplayName_Language + " " + this.Code;
  }

  protected override void UpdateFromInstance(Language instance)
  {
    base.UpdateFromInstance(instance);
    // Copies TextsMaintainable after the base update, going through the property setter rather
    // than the field.
    this.TextsMaintainable = instance.TextsMaintainable;
  }
}
}
