<Form>
  <FlowPanel Name="hbItems" />
  <ImageButton Name="__imageButton1" />
  <VBlock Name="AddBillVBlock" />
</Form>
