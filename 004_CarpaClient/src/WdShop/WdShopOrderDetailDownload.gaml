<Form>
  <Button Name="BatchPass" />
  <Button Name="exceptionDeal" />
  <Button Name="DoMakeLocalOrder" />
</Form>
