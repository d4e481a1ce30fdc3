/*
 * Contract for the search screen's view model: the search model it edits, per-classification
 * visibility recalculation, and keyword placeholder handling.
 */
using Browser.Infrastructure;
using Microsoft.Practices.Prism.Commands;
using Models;
using Models.Classification;

namespace Search.ViewModels
{
    public interface ISearchViewModel : IViewModel
    {
        ISearchModel Search { get; set; }
        void UpdateVisibility(ClassificationName classificationName);
        void UserEnteredKeyword();
        void UserLeftKeyword();
    }
}
