using System.IO;

namespace Common.Interfaces
{
  public interface IPngIconConverter
  {
    bool ConvertToIcon(Stream input, Stream output);
  }
}
