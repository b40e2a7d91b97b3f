<html><head><meta charset="utf-8"><title>人民币汇率</title></head><body>
<div class="dzMain">
<table>
<tr><th>日期</th><th>美元</th><th>欧元</th><th>日元</th><th>港币</th><th>英镑</th></tr>
<tr><td>2026-12-13</td><td>712.50</td><td>768.20</td><td>4.7310</td><td>91.52</td><td>901.40</td></tr>
</table>
</div>
</body></html>
