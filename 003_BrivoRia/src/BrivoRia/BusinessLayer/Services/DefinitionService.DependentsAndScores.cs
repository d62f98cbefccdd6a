/*
 * Keeps a property definition's relation rows in step with a given list of dependents, and scores
 * a text record against definitions by pooling two sets of analyser matches before pruning and
 * scoring them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrivoRia.Storage;
using BrivoRia.Storage.Entities;
using BrivoRia.Storage.MsSqlStorage;
using BrivoRia.Core.Entities;
using Definition = BrivoRia.Storage.MsSqlStorage.Definition;

namespace BrivoRia.BusinessLayer.Services
{
    internal sealed partial class DefinitionService : BaseService<Definition, Guid>, IDefinitionService
    { 
        public void UpdatePropertyDefinbitionDependents(Guid id, List<Guid> newDependents) {
            // Relations with the id on either end are loaded, so a row where the id is the
            // dependent also counts as existing.
            var relations = DataContext.PropertyDefinitionRelations.Where(t => t.GeneralPropertyId == id || t.DependentPropertyId == id).ToList();
            if (newDependents == null || newDependents.Count == 0) {
                if (relations.Count != 0) {
                    foreach (var relation in relations) {
                        DataContext.RemoveDependentRelation(relation.GeneralPropertyId, relation.DependentPropertyId);
                    }
                }
            }
            else {
                if (relations.Count > 0) {
                    // A relation is kept if either end is a listed dependent; e.g. relations
                    // (id,A),(B,id) with list [A,C] drop (B,id) and keep (id,A).
                    foreach (var relation in relations.Where(t => !newDependents.Contains(t.GeneralPropertyId) && !newDependents.Contains(t.DependentPropertyId))) {
                        DataContext.RemoveDependentRelation(relation.GeneralPropertyId, relation.DependentPropertyId);
                    }
                }
                // Only ids on neither end of any loaded relation get a new (id, dependent) row, so
                // in that example just C is added.
                foreach (var dependent in newDependents.Where(s => !relations.Select(t=>t.GeneralPropertyId).Contains(s) && !relations.Select(t => t.DependentPropertyId).Contains(s))) {
                    DataContext.AddPropertyDefinitionRelations(id, dependent);
                }
            }
        }

        public List<DefinitionScore> GetDefinitionScores(string record) {
            var matches = new List<AnalyserMatch>();
            var keyWordMatches = FindAnalyserMatches(record);
            var longestMatches = GetLongestMatches(record);
            matches.AddRange(keyWordMatches);
            matches.AddRange(longestMatches);
            // Both match lists are merged first so the pruning step sees keyword and longest
            // matches together.
            KeepLongestMatches(matches);
            return ComputeDefinitionScores(matches);
        }
    }
}
