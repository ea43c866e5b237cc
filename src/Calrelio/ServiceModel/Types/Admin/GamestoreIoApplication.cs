/*
 * Models a store entry built around an IoApplication, with nullable rating and install count,
 * flags, categories and localizations. Its constructor creates the three Required lists empty;
 * IoApplication is left null until assigned.
 */
using System;
using System.Runtime.CompilerServices;
using Calrelio.ServiceModel.Types.Api30.Application;
using ServiceStack.DataAnnotations;
using System.Collections.Generic;

namespace Calrelio.ServiceModel.Types.Admin
{
  public class GamestoreIoApplication
  {
    public GamestoreIoApplication()
    {
      CategoryIds = new List<string>();
      Categories = new List<Category>();
      Localizations = new List<GamestoreIoApplicationLocalization>();
    }

    [Required]
    public virtual string Id { get; set; }

    [Required]
    public virtual IoApplication IoApplication { get; set; }

    public virtual decimal? Rating { get; set; }

    public virtual long? InstallsCount { get; set; }

    public virtual DateTime ModifiedAt { get; set; }

    public virtual bool IsDisabled { get; set; }

    public virtual bool IsGraphicsCustomized { get; set; }

    /// <summary>
    /// CategoryIds and Categories are separate lists; nothing here keeps them consistent.
    /// </summary>
    [Required]
    public virtual List<string> CategoryIds { get; set; }

    [Required]
    public virtual List<Category> Categories { get; set; }

    [Required]
    public virtual List<GamestoreIoApplicationLocalization> Localizations { get; set; }
  }
}
