// Stand-in for Entitas' matchers: IMatcher<T> and friends and Matcher<T> (AllOf/AnyOf/NoneOf over
// component indices), equal and hashed by their index sets so contexts can cache groups by matcher.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Entitas {

    public interface IMatcher<TEntity> where TEntity : class, IEntity {
        int[] indices { get; }
        bool Matches(TEntity entity);
    }

    public interface INoneOfMatcher<TEntity> : IMatcher<TEntity> where TEntity : class, IEntity { }

    public interface IAnyOfMatcher<TEntity> : INoneOfMatcher<TEntity> where TEntity : class, IEntity {
        INoneOfMatcher<TEntity> NoneOf(params int[] indices);
        INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers);
    }

    /// <summary>
    /// Has no AnyOf of its own, so AllOf(...).AnyOf(...) can't be chained as it can in Entitas;
    /// only NoneOf can follow AllOf here.
    /// </summary>
    public interface IAllOfMatcher<TEntity> : IAnyOfMatcher<TEntity> where TEntity : class, IEntity { }

    public sealed class Matcher<TEntity> : IAllOfMatcher<TEntity> where TEntity : class, IEntity {
        int[] _allOfIndices;
        int[] _anyOfIndices;
        int[] _noneOfIndices;
        int[] _indices;

        /// <summary>The context's component names, used only by ToString.</summary>
        public string[] componentNames { get; set; }

        Matcher() { }

        /// <summary>Every index the matcher looks at (all, any and none).</summary>
        public int[] indices {
            get {
                if (_indices == null) {
                    _indices = Distinct((_allOfIndices ?? new int[0]).Concat(_anyOfIndices ?? new int[0]).Concat(_noneOfIndices ?? new int[0]));
                }
                return _indices;
            }
        }

        public static IAllOfMatcher<TEntity> AllOf(params int[] indices) {
            return new Matcher<TEntity> { _allOfIndices = Distinct(indices) };
        }

        public static IAllOfMatcher<TEntity> AllOf(params IMatcher<TEntity>[] matchers) {
            var matcher = new Matcher<TEntity> { _allOfIndices = Merge(matchers) };
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params int[] indices) {
            return new Matcher<TEntity> { _anyOfIndices = Distinct(indices) };
        }

        public static IAnyOfMatcher<TEntity> AnyOf(params IMatcher<TEntity>[] matchers) {
            var matcher = new Matcher<TEntity> { _anyOfIndices = Merge(matchers) };
            matcher.componentNames = NamesOf(matchers);
            return matcher;
        }

        public INoneOfMatcher<TEntity> NoneOf(params int[] indices) {
            _noneOfIndices = Distinct(indices);
            _indices = null;
            return this;
        }

        public INoneOfMatcher<TEntity> NoneOf(params IMatcher<TEntity>[] matchers) {
            _noneOfIndices = Merge(matchers);
            _indices = null;
            if (componentNames == null) componentNames = NamesOf(matchers);
            return this;
        }

        public bool Matches(TEntity entity) {
            return (_allOfIndices == null || entity.HasComponents(_allOfIndices))
                && (_anyOfIndices == null || entity.HasAnyComponent(_anyOfIndices))
                && (_noneOfIndices == null || !entity.HasAnyComponent(_noneOfIndices));
        }

        static int[] Distinct(IEnumerable<int> indices) {
            return indices.Distinct().OrderBy(i => i).ToArray();
        }

        /// <summary>
        /// Takes every index of every matcher, e.g. AllOf(AllOf(1, 2), AllOf(3)) gives all-of {1,
        /// 2, 3}; Entitas requires each matcher to have exactly one index and throws a
        /// MatcherException otherwise.
        /// </summary>
        static int[] Merge(IMatcher<TEntity>[] matchers) {
            return Distinct(matchers.SelectMany(m => m.indices));
        }

        static string[] NamesOf(IMatcher<TEntity>[] matchers) {
            foreach (var m in matchers) {
                var matcher = m as Matcher<TEntity>;
                if (matcher != null && matcher.componentNames != null) return matcher.componentNames;
            }
            return null;
        }

        static bool SameSet(int[] a, int[] b) {
            if (a == null || b == null) return a == b;
            return a.SequenceEqual(b);
        }

        static int HashOf(int[] a, int seed) {
            int hash = seed;
            if (a != null) {
                foreach (var i in a) hash = hash * 31 + i;
                hash = hash * 31 + a.Length;
            }
            return hash;
        }

        public override bool Equals(object obj) {
            var other = obj as Matcher<TEntity>;
            return other != null
                && SameSet(_allOfIndices, other._allOfIndices)
                && SameSet(_anyOfIndices, other._anyOfIndices)
                && SameSet(_noneOfIndices, other._noneOfIndices);
        }

        /// <summary>
        /// Recomputed on every call with a different formula from Entitas, which caches its hash;
        /// equal matchers still hash alike, since only the three index sets are used.
        /// </summary>
        public override int GetHashCode() {
            return HashOf(_noneOfIndices, HashOf(_anyOfIndices, HashOf(_allOfIndices, 17) * 7) * 13);
        }

        public override string ToString() {
            var sb = new StringBuilder();
            Append(sb, "AllOf", _allOfIndices);
            Append(sb, "AnyOf", _anyOfIndices);
            Append(sb, "NoneOf", _noneOfIndices);
            return sb.ToString();
        }

        void Append(StringBuilder sb, string prefix, int[] indices) {
            if (indices == null) return;
            if (sb.Length > 0) sb.Append('.');
            sb.Append(prefix).Append('(');
            for (int i = 0; i < indices.Length; i++) {
                if (i > 0) sb.Append(", ");
                var index = indices[i];
                sb.Append(componentNames != null && index < componentNames.Length ? componentNames[index] : index.ToString());
            }
            sb.Append(')');
        }
    }
}
