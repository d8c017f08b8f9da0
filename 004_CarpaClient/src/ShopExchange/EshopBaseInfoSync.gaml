<Form>
  <Button Name="__button1" Text="UpdateStock" />
  <Button Name="__button2" Text="UpdateOperator" />
  <Button Name="__button3" Text="UpdateGoods" />
  <Button Name="__button4" Text="配送运费规则下载" />
  <HPanel Name="panel1" />
  <HPanel Name="panel2" />
  <Button Name="btnPre" Text="doPre" />
  <Button Name="btnNext" Text="doNext" />
</Form>
