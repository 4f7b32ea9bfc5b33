#!/usr/bin/env bash
# Builds and starts the site with run.sh, then checks its pages over HTTP on 127.0.0.1.
cd "$(dirname "$0")/.."
site=http://127.0.0.1:8080
./run.sh > /tmp/wating-site.log 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
for i in $(seq 60); do curl -sf -o /dev/null $site/test.aspx && break; sleep 1; done

passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }
field() { sed -n "s/.*id=\"$1\" value=\"\([^\"]*\)\".*/\1/p"; }

# test.aspx: the plain GET ends in showLoading, before any of the page's markup
page=$(curl -s $site/test.aspx)
check "GET test.aspx gives the loading notice and its script only" \
  '[[ $page == *loading.gif* && $page == *正在努力加载中* && $page == *'\''"?Ajax=1"'\''* && $page != *form1* ]]'

ajax=$(curl -s -X POST -d '' "$site/test.aspx?Ajax=1")
check "POST test.aspx?Ajax=1 gives 加载好了! then the page" '[[ $ajax == 加载好了!*form1* ]]'

back=$(curl -s --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE <<< "$ajax")" "$site/test.aspx?Ajax=1")
check "a postback of test.aspx takes neither branch" \
  '[[ $back == *form1* && $back != *加载好了* && $back != *loading.gif* ]]'

check "loading.gif is served as an image" \
  '[[ $(curl -s -o /dev/null -w "%{http_code} %{content_type}" $site/resources/images/loading.gif) == "200 image/gif" ]]'

# test2.aspx: the button shows divOver before posting; the slow handler's page comes back with it hidden
onclick="onclick=\"javascript:document.getElementById(&#39;divOver&#39;).style.visibility=&#39;visible&#39;;\""
hidden='id="divOver" style="[^"]*visibility:hidden;"'
page=$(curl -s $site/test2.aspx)
check "GET test2.aspx: Button1 shows divOver, which is hidden" \
  '[[ $page == *"$onclick"* ]] && grep -q "$hidden" <<< "$page"'

start=$SECONDS
back=$(curl -s --data-urlencode "__VIEWSTATE=$(field __VIEWSTATE <<< "$page")" \
  --data-urlencode "__EVENTVALIDATION=$(field __EVENTVALIDATION <<< "$page")" -d Button1=Button $site/test2.aspx)
check "a click runs Button1_Click1 and comes back with divOver hidden" \
  '(( SECONDS - start >= 5 )) && [[ $back == *"$onclick"* ]] && grep -q "$hidden" <<< "$back"'

echo "$passed passed, $failed failed"
((failed == 0))
