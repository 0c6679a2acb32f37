export function getBrowserInfo() {
    return { isMobile: /Mobi|Android|iPhone|iPad|iPod/i.test(navigator.userAgent) };
}
