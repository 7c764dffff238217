/*
 * Every presenter exposes one async initialisation step, OnInitAsync.
 */
using System.Threading.Tasks;

namespace Konektor.Presenter
{
    public interface IPresenter
    {
        Task OnInitAsync();
    }
}

namespace Konektor.Presenter.Interface
{
}
