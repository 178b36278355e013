/*
 * Ranks users in four payment tiers, from non-paying up to large.
 */
namespace Together {
    public enum TGPayingUser {
        TGNonPayingUser,
        TGSmallPaymentUser,
        TGMediumPaymentUser,
        TGLargePaymentUser,
    }
}
