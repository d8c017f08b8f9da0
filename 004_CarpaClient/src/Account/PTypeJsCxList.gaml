<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <XWGrid Name="grid" />
  <Button Name="__button1" Text="doInput" />
  <XWPrevLayerButton Name="btnPre" />
  <XWNextLayerButton Name="btnNext" />
  <Button Name="__button2" Text="查看收款明细" />
  <Button Name="__button3" Text="查看收款流水" />
</Form>
