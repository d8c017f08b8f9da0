<Form xmlns:cc="CarpaClient.Controls">
  <Label Name="Title" />
  <cc:RFGrid Name="grid">
    <Column DataField="losetotal" />
    <Column DataField="overflowtotal" />
  </cc:RFGrid>
  <ReportAction Name="printGrid" />
  <Button Name="__button1" Text="显示单据" />
</Form>
