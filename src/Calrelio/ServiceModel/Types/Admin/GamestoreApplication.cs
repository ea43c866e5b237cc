/*
 * Models a store entry built around a GoogleApplication, adding store-side rating and counts,
 * flags, screen orientation, per-language localizations, APK details, categories and default key
 * bindings. The constructor gives every Required list an empty instance, while GoogleApplication
 * itself is left null until assigned.
 */
using System;
using System.Runtime.CompilerServices;
using Calrelio.ServiceModel.Types.Api30.Application;
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreApplication
  {
    public GamestoreApplication()
    {
      this.ApkDetails = new List<ApkDetails>();
      Localizations = new List<GamestoreApplicationLocalization>();
      CategoryIds = new List<string>();
      Categories = new List<Category>();
    }

    [Required]
    public virtual string Id { get; set; }

    [Required]
    public virtual GoogleApplication GoogleApplication { get; set; }

    /// <summary>
    /// Nullable, so a missing rating or count stays distinct from 0.
    /// </summary>
    public virtual decimal? Rating { get; set; }

    public virtual long? InstallsCount { get; set; }

    public virtual long? ReviewsCount { get; set; }

    public virtual DateTime ModifiedAt { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual bool IsGraphicsCustomized { get; set; }

    public virtual bool NeedGoogleAccount { get; set; }

    public virtual bool UseGooglePlay { get; set; }

    /// <summary>
    /// Takes Landscape, the enum's 0 value, when never set.
    /// </summary>
    public virtual ScreenOrientationType ScreenOrientation { get; set; }

    [Required]
    public virtual List<ApkDetails> ApkDetails { get; set; }

    [Required]
    public virtual List<GamestoreApplicationLocalization> Localizations { get; set; }

    /// <summary>
    /// Nothing in this type keeps CategoryIds and Categories in step; code that edits one has to
    /// handle the other itself.
    /// </summary>
    [Required]
    public virtual List<string> CategoryIds { get; set; }

    [Required]
    public virtual List<Category> Categories { get; set; }

    public virtual EmulatorOption DefaultKeyBindings { get; set; }
  }
}
