<Form>
  <HiddenField Name="ntype" DataField="ntype" />
  <Label Name="datstartdate" DataField="datstartdate" />
  <Label Name="datenddate" DataField="datenddate" />
  <XWGrid Name="grid">
    <Column DataField="typeid" />
  </XWGrid>
  <XWPrintButton Name="btnPrint" />
  <Button Name="__button1" Text="过滤" />
  <Button Name="__button2" Text="明细账查看" />
</Form>
