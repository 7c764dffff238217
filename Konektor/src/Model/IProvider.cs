using System.Threading.Tasks;

namespace Konektor.Model
{
    /// <summary>
    /// Init takes the connection settings; TryConnect and TryConnectAsync throw when they do not work.
    /// </summary>
    public interface IProvider<T>
    {
        void Init(T connection);
        void TryConnect();
        Task TryConnectAsync();
    }
}
