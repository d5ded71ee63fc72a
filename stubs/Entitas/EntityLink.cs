// Stand-in for Entitas.Unity's EntityLink (a MonoBehaviour tying a GameObject to an entity) and its
// GameObject extensions Link, GetEntityLink and Unlink.
using System;
using UnityEngine;

namespace Entitas.Unity {

    public class EntityLink : MonoBehaviour {
        IEntity _entity;

        public IEntity entity { get { return _entity; } }

        /// <summary>Links and retains the entity; throws when already linked.</summary>
        public void Link(IEntity entity) {
            if (_entity != null) {
                throw new Exception("EntityLink is already linked to " + _entity + "!");
            }
            _entity = entity;
            _entity.Retain(this);
        }

        /// <summary>Releases the entity; throws when not linked.</summary>
        public void Unlink() {
            if (_entity == null) {
                throw new Exception("EntityLink is already unlinked!");
            }
            _entity.Release(this);
            _entity = null;
        }

        public override string ToString() {
            return "EntityLink(" + (_entity != null ? _entity.ToString() : "none") + ")";
        }
    }

    public static class EntityLinkExtension {
        public static EntityLink GetEntityLink(this GameObject gameObject) {
            return gameObject.GetComponent<EntityLink>();
        }

        /// <summary>Adds an EntityLink when the object has none, then links the entity.</summary>
        public static EntityLink Link(this GameObject gameObject, IEntity entity) {
            var link = gameObject.GetEntityLink();
            if (link == null) {
                link = gameObject.AddComponent<EntityLink>();
            }
            link.Link(entity);
            return link;
        }

        public static void Unlink(this GameObject gameObject) {
            gameObject.GetEntityLink().Unlink();
        }
    }
}
