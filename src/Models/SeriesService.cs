/*
 * Answers searches and builds classification trees from series.txt, which is read once when the
 * service is created. Each line is split on semicolons. Trees are built lazily and cached, so the
 * same node objects keep their picks and visibility across calls. Meeting filters series by the
 * picked nodes. Search then matches titles against the keyword, and CalculateVisibleNodes reports
 * which values of one tree still occur among the matching series.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Models.Classification;

namespace Models
{
	public interface ISearchService
	{
		int Count(ISearchModel search);
		IList<string> Search(ISearchModel search);
	}

	public interface IClassificationLoaderService
	{
		ClassificationItemModel GetClassificationModel(ClassificationName name);
		IDictionary<ClassificationItemModel, bool> CalculateVisibleNodes(List<ClassificationItemModel> selections, ClassificationName name);
	}

	// series.txt: a series a line, its title and then its value in each tree in ClassificationName order.
	public class SeriesService : ISearchService, IClassificationLoaderService
	{
		private readonly List<string[]> _series = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "series.txt"))
			.Select(line => line.Split(';')).ToList();
		private readonly Dictionary<ClassificationName, ClassificationItemModel> _trees = new Dictionary<ClassificationName, ClassificationItemModel>();

		// Built once: the picks and the visibility travel on the nodes.
		public ClassificationItemModel GetClassificationModel(ClassificationName name)
		{
			ClassificationItemModel root;
			if (!_trees.TryGetValue(name, out root))
			{
				_trees[name] = root = new ClassificationItemModel { Classification = name, Name = name.ToString() };
				// Column 0 is the title, so a tree's value sits at (int)name + 1; for example,
				// Frequency (3) reads column 4. Distinct keeps one child per value, in first-seen
				// order.
				root.Children.AddRange(_series.Select(series => series[(int)name + 1]).Distinct()
					.Select(value => new ClassificationItemModel { Classification = name, Name = value }));
			}
			return root;
		}

		public IDictionary<ClassificationItemModel, bool> CalculateVisibleNodes(List<ClassificationItemModel> selections, ClassificationName name)
		{
			var values = new HashSet<string>(Meeting(selections).Select(series => series[(int)name + 1]));
			return GetClassificationModel(name).Children.ToDictionary(node => node, node => values.Contains(node.Name));
		}

		public int Count(ISearchModel search) => Search(search).Count;

		public IList<string> Search(ISearchModel search)
		{
			return Meeting(search.CollectSelectionsExcept(null)).Select(series => series[0])
				.Where(title => title.IndexOf(search.Keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
		}

		// In each tree with picks, the series' value is ticked; a ticked root takes every value.
		private IEnumerable<string[]> Meeting(List<ClassificationItemModel> selections)
		{
			var trees = selections.GroupBy(node => node.Classification).ToList();
			// A series passes when every tree with picks has a pick that is either that tree's
			// root or names the series' value. Trees without picks don't filter, so with no picks
			// at all every series passes.
			return _series.Where(series => trees.All(tree =>
				tree.Any(node => node == GetClassificationModel(tree.Key) || node.Name == series[(int)tree.Key + 1])));
		}
	}
}
